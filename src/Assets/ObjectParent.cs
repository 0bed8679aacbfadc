/*
 * A component that holds an inspector-assigned list of child Object references.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectParent : MonoBehaviour
{
    public List<Object> Childs;
}

/*
 * Empty MonoBehaviour base from which CustomerData derives.
 */
using UnityEngine;

public class GenericData : MonoBehaviour
{
}

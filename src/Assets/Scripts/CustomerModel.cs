/*
 * Data for one customer: its name, its sprite, and the steps queued when it enters.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerModel
{
    public string Name;

    public Sprite Image;

    public List<ActionBase> Actions;
}

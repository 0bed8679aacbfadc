/*
 * Plain data for one item: its sprite, name, list of properties and a difficulty number.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectModel
{
    public Sprite Image { get; set; }
    public string Name { get; set; }
    public List<PropertyModel> PropertyList { get; set; }
    public int Difficulty { get; set; }
}

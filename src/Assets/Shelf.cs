/*
 * Tracks the Objects placed on one shelf and whether the shelf is for illegal items. GetObjectList
 * returns a copy, so callers can iterate over it while objects are added or removed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Shelf : MonoBehaviour
{
    public bool IlegalShelf;
    private List<Object> objectList;

    protected void Start()
    {
        // The list exists only after Start, so AddObject or RemoveObject must not run before it.
        objectList = new List<Object>();
    }

    public void AddObject(Object o)
    {
        objectList.Add(o);
    }

    public void RemoveObject(Object o)
    {
        // List.Remove drops the first matching entry and does nothing when the object is absent.
        objectList.Remove(o);
    }

    public List<Object> GetObjectList()
    {
        return new List<Object>(objectList);
    }
}

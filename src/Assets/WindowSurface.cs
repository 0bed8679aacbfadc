/*
 * Shelf that spawns draggable items from ObjectModel data above itself, spreads a list of them
 * across a fixed width, and can remove and destroy the first listed item.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindowSurface : Shelf
{
    public GameObject ObjectPrefab;
    public GameObject ObjectParent;
    public Sprite randomImage;


    void Start()
    {
        base.Start();
    }

    public void CreateObject(ObjectModel data, float positionx = 0)
    {
        var o = Instantiate(ObjectPrefab, new Vector3(transform.position.x + positionx, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
        var pscript = o.GetComponent<Object>();
        pscript.ObjectModel = data;
        o.transform.parent = ObjectParent.transform;
        // Recording this shelf lets a later drop elsewhere remove the item from here.
        pscript.SetCurrentShelf(this);
        AddObject(pscript);
    }

    public void CreateObject(List<ObjectModel> dataList)
    {
        float width = 4.5f;
        // With 4 items the step is 1.5, giving -2.25, -0.75, 0.75 and 2.25. With 3 items it is
        // 1.8, giving -2.25, -0.45 and 1.35. A single item sits at -2.25.
        float incremento = width / (dataList.Count % 2 == 0 ? dataList.Count - 1 : dataList.Count - 0.5f);

        int counter = 0;
        foreach (var data in dataList)
        {
            CreateObject(data, -width / 2 + incremento * counter);
            counter++;
        }
    }

    public ObjectModel DeleteObjet()
    {
        var gameObjectList = GetObjectList();
        var o = gameObjectList[0];
        RemoveObject(o);
        Destroy(o.gameObject);
        // The model is read after Destroy, so the caller still gets the data back.
        return o.ObjectModel;
    }
}

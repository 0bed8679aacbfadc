/*
 * Step where the customer puts objects on the window surface. It finishes, counting one received
 * object, once at least 0.1 s have passed and the surface is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerDropObjectAction : ActionBase
{
    public List<ObjectModel> ObjectModelList;
    WindowSurface windowSurface;
    float count;
    public override void StartAction(){
        count = 0.1f;
        windowSurface = actionManager.WindowSurface;
        windowSurface.CreateObject(ObjectModelList);
    }

    public override void Update(float deltaTime){
        count -= deltaTime;
        if( count <= 0 && actionManager.WindowSurface.GetObjectList().Count == 0){
            GlobalGameManager.Instance.CurrentDayGetObject++;
            actionManager.NextAction();
        }
    }
}

/*
 * Base for sequenced steps: setSettings links the manager, StartAction begins the step, and Update
 * runs each frame.
 */
using UnityEngine;

public abstract class ActionBase
{
    protected ActionManager actionManager;

    public void setSettings(ActionManager actionManager){
        this.actionManager = actionManager;
    }

    public virtual void StartAction(){

    }

    public virtual void Update(float deltaTime){
        
    }
}

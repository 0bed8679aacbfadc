using UnityEngine;

/// <summary>
/// Step that queues a player-bubble close and the "Next please" line at index 0, then advances once
/// NextButton reports it has ended.
/// </summary>
public class NextButtonaction : ActionBase
{
    NextButton nextButton;

    public override void StartAction(){
        nextButton = actionManager.NextButton;
        actionManager.AddAction(new PlayerSpeechCloseAction(), 0);

        actionManager.AddAction(new PlayerSpeechAction(){text = "Next please"}, 0);
    }
    public override void Update(float deltaTime){
        if(nextButton.IsEnd()){
            actionManager.NextAction();
        }
    }
}

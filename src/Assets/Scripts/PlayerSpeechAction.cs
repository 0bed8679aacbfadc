/*
 * Step that types a line in the player's bubble without a picture, plays the player sound, and
 * advances when typing ends and at least 1 s has passed.
 */
using UnityEngine;

public class PlayerSpeechAction : ActionBase
{
    public string text;

    CustomerSpeech customerSpeech;

    float control;
    public override void StartAction(){
        customerSpeech = actionManager.PlayerSpeech.GetComponent<CustomerSpeech>();
        customerSpeech.StartText(text);
        control = 1;
        actionManager.AudioManager.Player();
    }

    public override void Update(float deltaTime){
        control -= deltaTime;
        if(customerSpeech.IsTextEnd() && control <= 0 ){
            actionManager.NextAction();
        }
    }
}

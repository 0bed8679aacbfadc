/*
 * Step that fades out the player's bubble and advances once the fade is done and at least 1 s has
 * passed.
 */
using UnityEngine;

public class PlayerSpeechCloseAction : ActionBase
{
    CustomerSpeech customerSpeech;

    float control;
    public override void StartAction(){
        customerSpeech = actionManager.PlayerSpeech.GetComponent<CustomerSpeech>();
        customerSpeech.Close();
        control = 1;
    }

    public override void Update(float deltaTime){
        control -= deltaTime;
        if(customerSpeech.IsCloseEnd() && control <= 0 ){
            actionManager.NextAction();
        }
    }
}

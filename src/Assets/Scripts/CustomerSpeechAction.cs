/*
 * Step that shows a line in the customer bubble with an optional picture, plays the talk sound,
 * and advances when typing ends and at least 1 s has passed.
 */
using UnityEngine;

public class CustomerSpeechAction : ActionBase
{
    public string text;
    public Sprite sprite = null;

    CustomerSpeech customerSpeech;

    float control;
    public override void StartAction(){
        customerSpeech = actionManager.CustomerSpeech.GetComponent<CustomerSpeech>();
        customerSpeech.StartText(text, sprite);
        control = 1;
        actionManager.AudioManager.CustomerTalk();
    }

    public override void Update(float deltaTime){
        control -= deltaTime;
        if(customerSpeech.IsTextEnd() && control <= 0 ){
            actionManager.NextAction();
        }
    }
}

/*
 * Step where the customer asks for Object and the player either places an item on the window
 * surface or presses the don't-have-it button. A placed item is removed and judged. Illegal
 * properties always raise an incidence; otherwise a matching image name counts as given and a
 * mismatch as a wrong-item incidence, and the matching speech is queued at index 0. A button press
 * queues the player's refusal at index 1 and raises an incidence only if a legal requested item is
 * among ObjectParent's children.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerGetObjectAction : ActionBase
{
    public string OkText;

    public string NoText;

    public ObjectModel Object;

    WindowSurface windowSurface;
    DontHavItButton dontHavItButton;

    ObjectParent objectParent;


    float count;
    public override void StartAction(){
        count = 0.1f;
        windowSurface = actionManager.WindowSurface;
        dontHavItButton = actionManager.DontHavItButton;
        objectParent = actionManager.ObjectParent;
    }

    public override void Update(float deltaTime){
        count -= deltaTime;
        if( count <= 0 && actionManager.WindowSurface.GetObjectList().Count > 0){
            ObjectModel getObject = windowSurface.DeleteObjet();
            List<PropertyModel> illegalProperties = getObject.PropertyList.FindAll(x => x.Ilegal);

           // Matching is by sprite name, so different models that share an image name count as the
           // same item.
           bool pass = getObject.Image.name.Equals(Object.Image.name);

            if(illegalProperties.Count > 0){
                actionManager.AddAction(new CustomerSpeechAction(){text = pass ?  OkText : NoText}, 0);
                // Property names are joined with a comma and a space; for example, properties A
                // and B give "...: A, B".
                string incidentce = "You have given an ilegal Object: ";
                int j = 0;
                foreach (var item in illegalProperties)
                {
                    if(j > 0){
                        incidentce += ", ";
                    }
                    incidentce += item.Name;
                    j++;
                }
                GlobalGameManager.Instance.IlegalItemGivenIncidence++;
                GlobalGameManager.Instance.CurrentDayIncidences.Add(incidentce);
                actionManager.CreateIncidence(incidentce);
            }else{
                if(pass){
                    GlobalGameManager.Instance.CurrentDayGivenObject++;
                    actionManager.AddAction(new CustomerSpeechAction(){text = OkText}, 0);
                }else{
                    actionManager.AddAction(new CustomerSpeechAction(){text = NoText}, 0);
                    string incidentce = "You have given the wrong item to a customer";
                    actionManager.CreateIncidence(incidentce);
                    GlobalGameManager.Instance.WrongItemIncidence++;
                    GlobalGameManager.Instance.CurrentDayIncidences.Add(incidentce);
                }
            }

            actionManager.NextAction();
        }

        if(dontHavItButton.IsEnd()){
            List<PropertyModel> illegalProperties = Object.PropertyList.FindAll(x => x.Ilegal);
            actionManager.AddAction(new PlayerSpeechCloseAction(), 1);

            actionManager.AddAction(new PlayerSpeechAction(){text = "I don't have that object"}, 1);

            // Refusing is wrong only when the requested item is legal and a child with the same
            // image, compared by reference, is found. Refusing an illegal or absent item counts as
            // given.
            if(illegalProperties.Count == 0 && objectParent.Childs.Find(x => x.ObjectModel.Image == Object.Image)){
                string incidentce = "You have that item...";
                actionManager.CreateIncidence(incidentce);
                GlobalGameManager.Instance.CurrentDayIncidences.Add(incidentce);
                GlobalGameManager.Instance.HaveThatItemIncidence++;
            }else{
                GlobalGameManager.Instance.CurrentDayGivenObject++;
            }

            actionManager.NextAction();

        }
    }
}

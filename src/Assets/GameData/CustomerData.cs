/*
 * Builds customers as scripted action lists. A drop customer speaks, leaves objects and closes its
 * speech; a get customer names and shows one object, then runs a get-object action carrying
 * thank-you and refusal lines. Random customers draw on a fixed greeting list and
 * MasterData.ObjectData, and GetSpecial returns two fixed drop-then-collect pairs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerData : GenericData
{
    public List<Sprite> sprites;

    private List<string> greetings = new List<string>()
    {
        "Hello! Could you keep my things until I come back?", "Good morning, my flight is delayed. Can I leave this here?", "Hi, I'll be back for these later."
    };

    public CustomerModel CreateRandomDropCustomer()
    {
        return CreateDropCustomer(greetings[Random.Range(0, greetings.Count)], MasterData.ObjectData.GetRandomSizeList(1, 3));
    }

    public CustomerModel CreateRandomGetCustomer()
    {
        List<Object> childs = GetComponent<ActionManager>().ObjectParent.Childs;
        // Asks for an object now among ObjectParent's children when there is one, otherwise for a
        // random one from ObjectData.
        return CreateGetCustomer(childs.Count > 0 ? childs[Random.Range(0, childs.Count)].ObjectModel : MasterData.ObjectData.GetRandom());
    }

    public List<CustomerModel> GetSpecial()
    {
        // Needs at least two special objects; each is left by one customer and asked back by the
        // next.
        List<ObjectModel> special = MasterData.ObjectData.getSpecial();
        return new List<CustomerModel>()
        {
            CreateDropCustomer("Greetings, human. Keep this gun safe, I will come back for it.", new List<ObjectModel>(){special[0]}),
            CreateGetCustomer(special[0]),
            CreateDropCustomer("Please take care of my lamp, and don't rub it!", new List<ObjectModel>(){special[1]}),
            CreateGetCustomer(special[1])
        };
    }

    private CustomerModel CreateDropCustomer(string text, List<ObjectModel> objects)
    {
        return CreateCustomer(new List<ActionBase>()
        {
            new CustomerSpeechAction(){text = text},
            new CustomerDropObjectAction(){ObjectModelList = objects},
            new CustomerSpeechCloseAction()
        });
    }

    private CustomerModel CreateGetCustomer(ObjectModel o)
    {
        return CreateCustomer(new List<ActionBase>()
        {
            new CustomerSpeechAction(){text = "Hi, I'm here for my " + o.Name.ToLower() + ".", sprite = o.Image},
            new CustomerGetObjectAction(){Object = o, OkText = "That's it, thank you!", NoText = "That's not mine!"},
            new CustomerSpeechCloseAction()
        });
    }

    private CustomerModel CreateCustomer(List<ActionBase> actions)
    {
        // A random customer sprite, whose name also becomes the customer's Name.
        Sprite image = sprites[Random.Range(0, sprites.Count)];
        return new CustomerModel{Name = image.name, Image = image, Actions = actions};
    }
}

/*
 * Step that shows a customer: it sets the sprite from the model, queues the model's actions, the
 * leave step and the next-button step at index 0, and slides the customer in.
 */
using UnityEngine;

public class CustomerEnterAction : ActionBase
{
    public CustomerModel customerModel;
    Customer customer;
    float control;
    public override void StartAction(){
        customer = actionManager.Customer.GetComponent<Customer>();
        customer.GetComponent<SpriteRenderer>().sprite = customerModel.Image;
        actionManager.AddAction(new NextButtonaction(), 0);
        actionManager.AddAction(new CustomerLeaveAction(), 0);
        actionManager.AddActionList(customerModel.Actions, 0);
        customer.Enter();
        control = 2;
    }

    public override void Update(float deltaTime){
        control -= deltaTime;
        // Advances only after the slide ends and at least 2 s have passed.
        if(customer.IsInEndPosition() && control <= 0){
            actionManager.NextAction();
        }
    }
}

/*
 * Step that sends the customer off-stage and advances once Customer reports it has reached the
 * exit point.
 */
using UnityEngine;

public class CustomerLeaveAction : ActionBase
{
    Customer customer;
    public override void StartAction(){
        customer = actionManager.Customer.GetComponent<Customer>();
        customer.Leave();
    }

    public override void Update(float deltaTime){
        if(customer.IsInEndPosition()){
            actionManager.NextAction();
        }
    }
}

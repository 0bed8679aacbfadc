/*
 * Checks the data components: looking up a property by name, drawing random objects by day, making
 * random drop-off and pick-up customers, and the fixed special customers. Dropped and Wanted read
 * the single drop or get action from a customer's action list, and Wanted also checks that the
 * first speech shows the wanted object's picture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void GetByNameOfAnUnknownPropertyThrows()
    {
        var manager = Play.Game();
        Assert.Equal("Weapon", manager.GetComponent<PropertyData>().GetByName("Weapon").Name);
        // Assert.Throws needs the exact type, so an unknown name must throw a plain Exception and
        // not a subtype.
        Assert.Throws<Exception>(() => manager.GetComponent<PropertyData>().GetByName("Purple handle"));
    }

    [Fact]
    public void GetRandomKeepsToTheDayAndDayThreeBringsBoxesOnly()
    {
        var data = Play.Game().GetComponent<ObjectData>();
        // On the first day, none of 200 draws goes above difficulty 1.
        Assert.All(Enumerable.Range(0, 200).Select(i => data.GetRandom()), o => Assert.True(o.Difficulty <= 1));
        GlobalGameManager.Instance.Day = 3;
        Assert.All(Enumerable.Range(0, 200).Select(i => data.GetRandom()), o => Assert.Equal("Box", o.Name));
    }

    [Fact]
    public void ADropOffCustomerLeavesAtLeastOneObject()
    {
        var data = Play.Game().GetComponent<CustomerData>();
        Assert.All(Enumerable.Range(0, 50).Select(i => data.CreateRandomDropCustomer()), c => Assert.NotEmpty(Dropped(c)));
    }

    [Fact]
    public void APickUpCustomerAsksForAnObjectInTheRoomOrAnotherWhenItIsEmpty()
    {
        var manager = Play.Game();
        var data = manager.GetComponent<CustomerData>();
        // Even with the room empty, a pick-up customer still gets an object to ask for.
        Assert.NotNull(Wanted(data.CreateRandomGetCustomer()));
        var teddy = MasterData.ObjectData.GetAll()[8];
        manager.WindowSurface.CreateObject(new List<ObjectModel>(){teddy});
        // Gives the created object time to count as in the room before customers are drawn.
        Example.Run("wait 0.1");
        Assert.All(Enumerable.Range(0, 20).Select(i => data.CreateRandomGetCustomer()), c => Assert.Same(teddy, Wanted(c)));
    }

    [Fact]
    public void TheSpecialCustomersLeaveAndFetchTheAlienGunAndTheMagicLamp()
    {
        // The specials come in pairs: one customer leaves an object and the next comes back for
        // it.
        var special = Play.Game().GetComponent<CustomerData>().GetSpecial();
        Assert.Equal("Alien gun", Dropped(special[0]).Single().Name);
        Assert.Equal("Alien gun", Wanted(special[1]).Name);
        Assert.Equal("Magic lamp", Dropped(special[2]).Single().Name);
        Assert.Equal("Magic lamp", Wanted(special[3]).Name);
    }

    static List<ObjectModel> Dropped(CustomerModel customer)
    {
        return customer.Actions.OfType<CustomerDropObjectAction>().Single().ObjectModelList;
    }

    // The object that a pick-up customer asks for, and shows the picture of.
    static ObjectModel Wanted(CustomerModel customer)
    {
        var wanted = customer.Actions.OfType<CustomerGetObjectAction>().Single().Object;
        Assert.Same(wanted.Image, customer.Actions.OfType<CustomerSpeechAction>().First().sprite);
        return wanted;
    }
}

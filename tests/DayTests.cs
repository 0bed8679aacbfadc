/*
 * Plays whole days through the Play helpers and checks what the shop does. Drop-off objects go
 * onto shelves, and pick-up customers are either thanked or get a printed slip for a wrong,
 * illegal or denied request. Keys walk the customer, and the end of the day counts illegal objects
 * left off their shelf. Each test starts a fresh game with Play.Game and reads its results from
 * GlobalGameManager.Instance and from what the screen and Host record. PickUps builds the pick-up
 * setups by shelving the wanted object before it creates the customers, so they ask for it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DayTests
{
    [Fact]
    public void ADropOffCustomersObjectsGoOntoTheShelvesAndTheCustomerLeaves()
    {
        var manager = Play.Game();
        Play.Until(() => manager.WindowSurface.GetObjectList().Count > 0);
        var first = manager.WindowSurface.GetObjectList()[0];
        var start = first.transform.position;
        // Dropping at (3, 3), away from every shelf, sends the object back to where it was taken
        // from, still on the counter.
        Play.Drag(first, 3, 3);
        Example.Run("wait 1");
        Assert.Equal(start.x, first.transform.position.x, 0.01);
        Assert.Equal(start.y, first.transform.position.y, 0.01);
        Assert.Same(manager.WindowSurface, first.GetCurrentShelf());
        var objects = Play.ShelveAll(manager);
        // ShelveAll drops the objects at x = -6.5, -5.5 and so on along y = -3.5, yet each one
        // reports the same shelf, at x = -5.5.
        Assert.All(objects, o => Assert.Equal(-5.5f, o.GetCurrentShelf().transform.position.x));
        // The customer counts as gone once past x = 4.8, the same check Play.Next uses.
        Play.Until(() => manager.Customer.transform.position.x > 4.8f);
        Assert.Equal(1, GlobalGameManager.Instance.CurrentDayGetObject);
        Assert.Contains("customer voice", string.Join(" ", Host.Sounds));
        // Of two objects dropped on one spot, the last one lies on top and is picked up first.
        var all = MasterData.ObjectData.GetAll();
        Play.Shelve(manager, all[8], 0);
        Play.Shelve(manager, all[16], 0);
        // Childs[0] is expected to be the object dropped last.
        var top = manager.ObjectParent.Childs[0];
        // The drag starts at (0, -3.5), the spot both objects were dropped on, so only one of them
        // moves; its x of 5.5 shows which one was picked.
        Example.Run("drag 0 -3.5 5.5 -3.5");
        Assert.Equal(5.5f, top.transform.position.x, 0.01);
    }

    [Fact]
    public void NextBringsTheNextCustomerWhoOnDayOneLeavesTheAlienGun()
    {
        var manager = Play.Game();
        Play.ShelveAll(manager);
        Host.Sounds.Clear();
        Play.Next(manager);
        Play.Until(() => Play.Shows("Next please"));
        // Sounds was cleared just before Next, so this "player" sound comes from pressing it.
        Assert.Contains("player", Host.Sounds);
        Play.Until(() => manager.WindowSurface.GetObjectList().Count > 0);
        // Single also checks that this customer brings exactly one object.
        Assert.Equal("Alien gun", manager.WindowSurface.GetObjectList().Single().ObjectModel.Name);
    }

    [Fact]
    public void TheRightObjectGivenIsThanked()
    {
        var manager = PickUps(1, 8);
        var teddy = manager.ObjectParent.Childs.Single();
        // (0, -0.5) is where an object is handed over to the customer, as in the other giving
        // tests.
        Play.Drag(teddy, 0, -0.5f);
        Play.Until(() => Play.Shows("That's it, thank you!"));
        // A destroyed Unity object compares as false, so the handed-over object is gone from the
        // scene.
        Assert.False(teddy);
        Assert.Equal(1, GlobalGameManager.Instance.CurrentDayGivenObject);
        Assert.Empty(GlobalGameManager.Instance.CurrentDayIncidences);
    }

    [Fact]
    public void AWrongOrAnIllegalObjectGivenPrintsASlipThatRisesAndCanBeDragged()
    {
        // Two pick-up customers come for all[8] while two more objects lie on the shelves, so a
        // second hand-over can be tried after Next.
        var manager = PickUps(2, 8, 16, 44);
        Host.Sounds.Clear();
        Play.Drag(manager.ObjectParent.Childs.Single(o => o.ObjectModel.Name == "Box"), 0, -0.5f);
        Play.Until(() => Play.Shows("That's not mine!"));
        var slip = Host.Live<Incidence>().Single();
        Assert.Equal("You have given the wrong item to a customer", slip.TextObject.text);
        Assert.Contains("printer", Host.Sounds);
        Example.Run("wait 2");
        // Within two seconds the printed slip has risen past y = -2.
        Assert.True(slip.transform.position.y > -2);
        Play.Drag(slip, 0, 3);
        // The slip stays where it is dropped.
        Assert.Equal(3, slip.transform.position.y, 0.01);
        Play.Next(manager);
        Play.Until(() => Play.Shows("I'm here for my"));
        Example.Run("wait 2");
        // WrongItemIncidence stays at 1 below, so this hand-over counts only as illegal, and its
        // slip lists the object's properties.
        Play.Drag(manager.ObjectParent.Childs.Single(o => o.ObjectModel.Name == "Knife"), 0, -0.5f);
        Play.Until(() => Host.Live<Incidence>().Count() == 2);
        Assert.Contains(Host.Live<Incidence>(), i => i.TextObject.text == "You have given an ilegal Object: Weapon, Sharp, Pointed");
        Assert.Equal(1, GlobalGameManager.Instance.WrongItemIncidence);
        Assert.Equal(1, GlobalGameManager.Instance.IlegalItemGivenIncidence);
        // Neither hand-over counts as a given object.
        Assert.Equal(0, GlobalGameManager.Instance.CurrentDayGivenObject);
    }

    [Fact]
    public void DontHaveItWhileTheObjectIsOnAShelfPrintsASlip()
    {
        PickUps(1, 8);
        // The control at (7.5, 0.5) answers that the object is not in the shop, while the wanted
        // one lies on a shelf.
        Example.Run("click 7.5 0.5");
        Play.Until(() => Play.Shows("I don't have that object"));
        Assert.Equal("You have that item...", Host.Live<Incidence>().Single().TextObject.text);
        Assert.Equal(1, GlobalGameManager.Instance.HaveThatItemIncidence);
        Assert.Equal(0, GlobalGameManager.Instance.CurrentDayGivenObject);
    }

    [Fact]
    public void KeysAAndDWalkTheCustomerInAndOut()
    {
        var manager = Play.Game();
        // A walks the customer to x = 0 and D walks them out past x = 4.8, each within 1.2
        // seconds.
        Example.Run("key A");
        Example.Run("wait 1.2");
        Assert.Equal(0, manager.Customer.transform.position.x, 0.1);
        Example.Run("key D");
        Example.Run("wait 1.2");
        Assert.True(manager.Customer.transform.position.x > 4.8f);
    }

    [Fact]
    public void AtTheEndOfTheDayEachIllegalObjectOffTheIllegalShelfIsAnIncidence()
    {
        var manager = Play.Game();
        var all = MasterData.ObjectData.GetAll();
        Play.Shelve(manager, all[40], -6.5f);
        Play.Shelve(manager, all[44], 5.5f);
        Play.Shelve(manager, all[8], -5.5f);
        Play.EndDay(manager);
        // Only one entry is expected from the three shelved objects, and the counter below matches
        // it.
        Assert.Equal(new List<string>(){"Illegal object outside the illegal shelf, Bat"}, GlobalGameManager.Instance.CurrentDayIncidences);
        Assert.Equal(1, GlobalGameManager.Instance.IItemMissplacedIncidence);
    }

    // A day whose first customers come back for the object all[wanted]; it lies on a shelf with the others.
    static ActionManager PickUps(int customers, int wanted, params int[] others)
    {
        var manager = Play.Game();
        var all = MasterData.ObjectData.GetAll();
        Play.Shelve(manager, all[wanted], -6.5f);
        var data = manager.GetComponent<CustomerData>();
        // The customers are created while the wanted object is the only one in the room, so each
        // one asks for it; GameDataTests checks that choice.
        var comers = Enumerable.Range(0, customers).Select(i => data.CreateRandomGetCustomer()).ToList();
        for (int i = 0; i < others.Length; i++)
        {
            // The others go to x = -5, -4 and so on, away from the wanted object's spot at -6.5.
            Play.Shelve(manager, all[others[i]], -5 + i);
        }
        Play.Until(() => manager.Clock.text != "");
        comers.ForEach(c => manager.AddAction(new CustomerEnterAction(){customerModel = c}, 0));
        // Both callers pass 8, the teddy bear that this speech names.
        Play.Until(() => Play.Shows("I'm here for my teddy bear"));
        Example.Run("wait 2");
        return manager;
    }
}

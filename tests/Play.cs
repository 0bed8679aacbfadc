using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with frames stepped without waiting.
public static class Play
{
    public static void Title()
    {
        // Frames are stepped without real waiting.
        Example.Paced = false;
        // Quit is reset because an earlier test may have set it.
        Host.Quit = false;
        Example.Register();
        Host.Load("Title");
        Example.Run("wait 0.1");
    }

    public static ActionManager Game()
    {
        Title();
        Example.Run("button play");
        return Host.Live<ActionManager>().Single();
    }

    // Steps one frame at a time until the condition holds, for at most the given seconds.
    public static void Until(Func<bool> condition, float seconds = 30)
    {
        // Each step waits 0.01 s and 60 steps count per second. So the default 30 makes 1800
        // steps, which is 18 s of game time.
        for (int i = 0; i < seconds * 60 && !condition(); i++)
        {
            Example.Run("wait 0.01");
        }
        // Checks again, so a timeout fails the test.
        Assert.True(condition());
    }

    public static bool Shows(string text)
    {
        // Disabled texts do not count as shown.
        return Host.Live<TextMeshProUGUI>().Any(t => t.enabled && t.text.Contains(text));
    }

    public static void Drag(Component o, float x, float y)
    {
        // Invariant formatting keeps a dot as the decimal mark, whatever the culture.
        Example.Run(FormattableString.Invariant($"drag {o.transform.position.x} {o.transform.position.y} {x} {y}"));
    }

    // The game puts the object on the counter and the player drags it onto the shelf at x.
    public static void Shelve(ActionManager manager, ObjectModel model, float x)
    {
        manager.WindowSurface.CreateObject(model);
        // Lets the object appear before the surface is listed.
        Example.Run("wait 0.1");
        // Single needs the surface to be empty beforehand.
        Drag(manager.WindowSurface.GetObjectList().Single(), x, -3.5f);
    }

    // Waits for a drop-off customer's objects and drags each onto the first shelf.
    public static List<Object> ShelveAll(ActionManager manager)
    {
        Until(() => manager.WindowSurface.GetObjectList().Count > 0);
        Example.Run("wait 0.1");
        var objects = manager.WindowSurface.GetObjectList();
        for (int i = 0; i < objects.Count; i++)
        {
            Drag(objects[i], -6.5f + i, -3.5f);
        }
        return objects;
    }

    // Waits for the customer to leave and presses Next.
    public static void Next(ActionManager manager)
    {
        Until(() => manager.Customer.transform.position.x > 4.8f);
        Example.Run("click 7.5 -1");
    }

    // Ends the day now instead of in five minutes.
    public static void EndDay(ActionManager manager)
    {
        Until(() => manager.Clock.text != "");
        // Moves the private end time to now. Renaming that field breaks this.
        typeof(ActionManager).GetField("endDatetime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(manager, DateTime.Now);
        // The invoice opens in the Factura scene.
        Until(() => Host.Scene == "Factura");
        Example.Run("wait 0.1");
    }
}

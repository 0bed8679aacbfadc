using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with frames stepped without waiting.
public static class Play
{
    public static void Title()
    {
        Example.Paced = false;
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
}

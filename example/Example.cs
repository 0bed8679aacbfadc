/*
 * Runs the game headless from a console. Register fills Host.Scenes with builders that put
 * together each scene from the game's scripts and placeholder sprites, texts and sounds, and Main
 * loads the title scene. A background thread queues console lines. Meanwhile the main thread
 * either runs one queued command or steps one frame of a 60-per-second clock paced to the wall
 * clock. Run turns commands into mouse presses, key presses or direct button callbacks through
 * Drag and Step, and after each command Show prints what is visible and the sounds played since
 * the last print.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The host's stand-in for a UI button: a click calls onClick.
public class Button : MonoBehaviour
{
    /// <summary>
    /// Run's button command calls this directly, finding the button by its GameObject name; such
    /// objects get no collider, so mouse input never reaches them.
    /// </summary>
    public Action onClick;
}

// Does the host's part: builds the game's scenes with blank placeholder art, runs frames and takes typed commands.
public static class Example
{
    /// <summary>
    /// When false, Step never sleeps and frames run as fast as they compute.
    /// </summary>
    public static bool Paced = true;
    static Stopwatch clock = Stopwatch.StartNew();
    static long frames;

    static void Main()
    {
        // Invariant culture makes the "0.##" and "0.00" formats in Show print a dot as decimal
        // separator on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Register();
        Host.Load("Title");
        // This frame runs Start and the first Update, so the first screen shows the started scene
        // rather than only its Awake state.
        Step();
        Console.Write(Show());
        var lines = new BlockingCollection<string>();
        // Console.ReadLine blocks, so reading runs on a background thread and the main loop keeps
        // stepping frames between commands; as a background thread it does not keep the process
        // alive.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            // End of input marks the queue complete; the loop below stops once the queued lines
            // have run.
            lines.CompleteAdding();
        }){IsBackground = true}.Start();
        // Ends when the game calls Application.Quit, which sets Host.Quit, or when input has ended
        // and the queue is empty.
        while (!Host.Quit && !lines.IsCompleted)
        {
            if (lines.TryTake(out var line))
            {
                Run(line);
                Console.Write(Show());
            }
            else
            {
                // With no command waiting, one frame passes, so timers keep running while the user
                // types; the screen is printed only after commands.
                Step();
            }
        }
    }

    // wait SECONDS; click X Y; drag X1 Y1 X2 Y2; key A|D; button NAME (coordinates in world units)
    public static void Run(string line)
    {
        // Every word after the first is read as a number, and a word that does not parse becomes
        // 0: "drag 1 x 3 4" gives n = [1, 0, 3, 4].
        var c = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var n = c.Skip(1).Select(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0).ToArray();
        switch (c.FirstOrDefault())
        {
            case "wait":
                // Runs seconds × 60 frames, counting while i is below that product: wait 2 gives
                // 120 frames, and wait 0.01 still gives one, since 0 < 0.6.
                for (int i = 0; i < n[0] * 60; i++)
                {
                    Step();
                }
                break;
            case "click":
                // A click is a drag that starts and ends on one point: press, ten held frames,
                // release.
                Drag(new Vector2(n[0], n[1]), new Vector2(n[0], n[1]));
                break;
            case "drag":
                Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]));
                break;
            case "key":
                // Only A, in either case, gives KeyCode.A; any other letter gives D. The following
                // frame is the one whose Updates see the key, since Frame clears keys after
                // Update.
                Host.Key(c[1].ToUpper() == "A" ? KeyCode.A : KeyCode.D);
                Step();
                break;
            case "button":
                // The words after "button" are rejoined with single spaces, so names with spaces
                // match exactly.
                var button = Host.Live<Button>().FirstOrDefault(b => b.gameObject.name == string.Join(" ", c.Skip(1)));
                if (button == null)
                {
                    Console.WriteLine("no such button here");
                    break;
                }
                button.onClick();
                // If the click asks for a scene through SceneManager.LoadScene, the first frame
                // swaps the scene at its end and the second runs the new scene's Start and first
                // Update before printing.
                Step();
                Step();
                break;
            default:
                Console.WriteLine("commands: wait SECONDS, click X Y, drag X1 Y1 X2 Y2, key A, key D, button NAME");
                break;
        }
    }

    /// <summary>
    /// Holds the mouse down for 11 frames along a straight line, then releases at to in a 12th:
    /// Host.Frame sends OnMouseDown on the first, OnMouseDrag on the next ten and OnMouseUp on the
    /// last, all to the object pressed at from. For drag 0 0 10 0 the point moves 1 unit per frame.
    /// </summary>
    static void Drag(Vector2 from, Vector2 to)
    {
        for (int i = 0; i <= 10; i++)
        {
            Host.Mouse(new Vector2(from.x + (to.x - from.x) * i / 10, from.y + (to.y - from.y) * i / 10), true);
            Step();
        }
        Host.Mouse(to, false);
        Step();
    }

    // One frame of 1/60 s, paced to the wall clock: the day's clock reads the system time.
    static void Step()
    {
        Host.Frame(1 / 60f);
        frames++;
        // Milliseconds by which this frame is early: frame 60 is due at 1000 ms, so at 980 ms
        // elapsed it sleeps 20. A late frame does not sleep, and later frames run back to back
        // until they catch up.
        long ahead = frames * 1000 / 60 - clock.ElapsedMilliseconds;
        if (Paced && ahead > 0)
        {
            Thread.Sleep((int)ahead);
        }
    }

    // What the screen shows: the scene, the texts and sprites that can be seen, the buttons, and the sounds since the last time.
    public static string Show()
    {
        var s = new StringBuilder("== " + Host.Scene + "\n");
        foreach (var t in Host.Live<TextMeshProUGUI>().Where(t => t.enabled && t.color.a > 0 && t.text != ""))
        {
            // Green when green exceeds red, red when red exceeds green, no tag when equal, so
            // white text is untagged.
            s.Append("text " + t.gameObject.name + ": " + t.text + (t.color.g > t.color.r ? " (green)" : t.color.r > t.color.g ? " (red)" : "") + "\n");
        }
        foreach (var r in Host.Live<SpriteRenderer>().Where(r => r.enabled && r.sprite != null && r.color.a > 0))
        {
            s.Append("sprite " + r.sprite.name + " at " + r.transform.position.x.ToString("0.##") + " " + r.transform.position.y.ToString("0.##") + "\n");
        }
        // Listed even when disabled or fully transparent, with opacity, so a fade can be followed.
        foreach (var i in Host.Live<RawImage>())
        {
            s.Append("image " + i.gameObject.name + ", opacity " + i.color.a.ToString("0.00") + "\n");
        }
        foreach (var b in Host.Live<Button>())
        {
            s.Append("button " + b.gameObject.name + "\n");
        }
        foreach (var sound in Host.Sounds)
        {
            s.Append("sound " + sound + "\n");
        }
        // Cleared after printing, so each sound is reported once.
        Host.Sounds.Clear();
        return s.ToString();
    }

    public static void Register()
    {
        // Each builder runs inside Host.Load after the old objects are gone; Load then calls Awake
        // on everything built.
        Host.Scenes["Title"] = () =>
        {
            new GameObject("GlobalGameManager").AddComponent<GlobalGameManager>();
            var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
            Button("play", menu.PlayGame);
            Button("tutorial", menu.GoTutorial);
            Button("quit", menu.QuitGame);
            var logo = Add("Logo", 0, 0);
            logo.AddComponent<RectTransform>();
            logo.AddComponent<SpriteRenderer>().sprite = new Sprite{name = "logo"};
            Music(logo, "title music");
            logo.AddComponent<SubirConMúsica>();
        };
        Host.Scenes["Tutorial"] = () =>
        {
            var circle = Add("Circle", 0, 0).AddComponent<RawImage>();
            Add("Tutorial", 0, 0).AddComponent<Tutorial>().circulo = circle;
            Button("menu", Add("MainMenu", 0, 0).AddComponent<MainMenu>().GoMainMenu);
        };
        Host.Scenes["Game"] = () =>
        {
            var manager = Add("GameManager", 0, 0);
            var actions = manager.AddComponent<ActionManager>();
            manager.AddComponent<MasterData>();
            manager.AddComponent<PropertyData>();
            // Object sprites are named object 0 to object 65 and customer sprites customer 1 to
            // customer 4; CustomerData uses a customer sprite's name as the customer's Name.
            manager.AddComponent<ObjectData>().sprites = Enumerable.Range(0, 66).Select(i => new Sprite{name = "object " + i}).ToList();
            manager.AddComponent<CustomerData>().sprites = Enumerable.Range(1, 4).Select(i => new Sprite{name = "customer " + i}).ToList();
            actions.Customer = Add("Customer", 0, 2);
            actions.Customer.AddComponent<SpriteRenderer>();
            actions.Customer.AddComponent<Customer>();
            actions.ObjectParent = Add("ObjectParent", 0, 0).AddComponent<ObjectParent>();
            actions.ObjectParent.Childs = new List<Object>();
            var objectPrefab = Add("Object", 0, 0);
            // As a prefab the template is not live: not updated, not shown, not clickable.
            // Instantiate clears the flag on each copy and points the copy's Sprite and Shadow at
            // its own children.
            objectPrefab.prefab = true;
            objectPrefab.AddComponent<BoxCollider2D>();
            var o = objectPrefab.AddComponent<Object>();
            o.Sprite = Add("Sprite", 0, 0, objectPrefab);
            o.Sprite.AddComponent<SpriteRenderer>();
            o.Shadow = Add("Shadow", 0, 0, objectPrefab);
            actions.WindowSurface = Shelf<WindowSurface>("counter", 0, -1, 7);
            actions.WindowSurface.ObjectPrefab = objectPrefab;
            actions.WindowSurface.ObjectParent = actions.ObjectParent.gameObject;
            Shelf<Shelf>("shelf", -5.5f, -3.5f, 4);
            Shelf<Shelf>("shelf", 0, -3.5f, 4);
            Shelf<Shelf>("illegal shelf", 5.5f, -3.5f, 4).IlegalShelf = true;
            actions.CustomerSpeech = Speech("Customer", 3, 3.5f);
            actions.CustomerSpeech.SpriteImage = Add("Wanted object", 4.5f, 3.5f, actions.CustomerSpeech.gameObject).AddComponent<SpriteRenderer>();
            actions.PlayerSpeech = Speech("Player", -4, 0.5f);
            actions.NextButton = Collider(Add("Next", 7.5f, -1, null, "next"), 2, 1).AddComponent<NextButton>();
            actions.NextButton.Sprite1 = actions.NextButton.GetComponent<SpriteRenderer>().sprite;
            actions.NextButton.Sprite2 = new Sprite{name = "next pressed"};
            actions.DontHavItButton = Collider(Add("Don't have it", 7.5f, 0.5f, null, "don't have it"), 2, 1).AddComponent<DontHavItButton>();
            var audio = Add("AudioManager", 0, 0);
            audio.AddComponent<AudioSource>();
            audio.AddComponent<AudioSource>();
            actions.AudioManager = audio.AddComponent<AudioManager>();
            // Each public AudioClip field gets a clip named after the field, so the sound lines in
            // Show give the field's name.
            foreach (var field in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            {
                field.SetValue(actions.AudioManager, new AudioClip{name = field.Name});
            }
            actions.AudioManager.customerVoice = Enumerable.Range(1, 3).Select(i => new AudioClip{name = "customer voice " + i}).ToArray();
            actions.Clock = Text("Clock", 7.5f, 4.5f, null);
            actions.IncidencePrefab = IncidencePrefab();
            var dayPanel = Add("DayPanel", 0, 0, null, "day panel");
            dayPanel.prefab = true;
            dayPanel.AddComponent<DayPanel>().text = Text("Day panel", 0, 0, dayPanel);
            actions.DayPanelPrefab = dayPanel;
        };
        Host.Scenes["Factura"] = () =>
        {
            var factura = Add("Factura", 0, 0).AddComponent<Factura>();
            float y = 4;
            // Each public text field gets a text at x 5, each 0.8 below the last, starting at y
            // 3.2, in the order GetFields returns them.
            foreach (var field in typeof(Factura).GetFields().Where(f => f.FieldType == typeof(TextMeshProUGUI)))
            {
                field.SetValue(factura, Text(field.Name, 5, y -= 0.8f, null));
            }
            // These colours make Show tag the givenObj text green and the lifeExpenses text red.
            factura.givenObj.color = new Color(0, 0.8f, 0, 1);
            factura.lifeExpenses.color = new Color(0.8f, 0, 0, 1);
            Add("IncidenceManager", 0, 0).AddComponent<IncidenceManager>().IncidencePrefab = IncidencePrefab();
            Button("continue", factura.ContinueButton);
        };
        Host.Scenes["GameOver"] = () =>
        {
            var gameOver = Add("GameOver", 0, 0);
            Music(gameOver, "game over music");
            var script = gameOver.AddComponent<GameOver>();
            script.icono = Add("Icon", 0, 2, null, "game over icon");
            script.game = Text("Game", 0, 0, null);
            script.over = Text("Over", 0, -1, null);
            MainMenu menu = null;
            // The lambda reads menu only when clicked, after the next line has set it, so the
            // button's own MainMenu handles the click.
            script.boton = Button("menu", () => menu.GoMainMenu());
            menu = script.boton.AddComponent<MainMenu>();
        };
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates: placed at 4.5, 3.5
    /// under a parent at 3, 3.5, a child gets local position 1.5, 0.
    /// </summary>
    static GameObject Add(string name, float x, float y, GameObject parent = null, string art = null)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        if (art != null)
        {
            g.AddComponent<SpriteRenderer>().sprite = new Sprite{name = art};
        }
        return g;
    }

    /// <summary>
    /// The box is centred on the object: a 2 × 1 box at 7.5, -1 takes points from 6.5 to 8.5 and
    /// from -1.5 to -0.5.
    /// </summary>
    static GameObject Collider(GameObject g, float width, float height)
    {
        g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    static GameObject Button(string name, Action onClick)
    {
        var g = new GameObject(name);
        g.AddComponent<Button>().onClick = onClick;
        return g;
    }

    /// <summary>
    /// Play records the clip name in Host.Sounds at once, so the music appears on the scene's first
    /// screen.
    /// </summary>
    static void Music(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip{name = clip};
        source.Play();
    }

    static TextMeshProUGUI Text(string name, float x, float y, GameObject parent)
    {
        return Add(name, x, y, parent).AddComponent<TextMeshProUGUI>();
    }

    // Shelves and the counter lie behind the objects, on the layer "Shelf".
    static T Shelf<T>(string name, float x, float y, float width) where T : Shelf, new()
    {
        var g = Collider(Add(name, x, y, null, name), width, 2);
        // Moved back to z 10 because BoxCollider2D.At orders hits by lowest z, so objects at z 0
        // lying over a shelf are pressed before it.
        g.transform.position = new Vector3(x, y, 10);
        g.layer = LayerMask.NameToLayer("Shelf");
        return g.AddComponent<T>();
    }

    static CustomerSpeech Speech(string speaker, float x, float y)
    {
        var bubble = Add(speaker + " speech", x, y, null, "speech bubble");
        var speech = bubble.AddComponent<CustomerSpeech>();
        speech.Text = Text(speaker + " says", x, y, bubble);
        return speech;
    }

    static GameObject IncidencePrefab()
    {
        var slip = Collider(Add("Incidence", -6, -4.5f, null, "incidence slip"), 3, 1.5f);
        slip.prefab = true;
        slip.AddComponent<Incidence>().TextObject = Text("Slip", -6, -4.5f, slip);
        return slip;
    }
}

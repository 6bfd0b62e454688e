// The game's start: plays the engine's part. It builds the scenes, starts scene 0 on an 800x480
// screen and reads typed input, one command a line, from standard input (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns each typed line into touches, keys, waits or object edits, and drives PlayerLoop one frame
/// at a time, writing what is asked for to output.
/// </summary>
public class Player
{
    /// <summary>
    /// The "wait" command divides by this, so "wait 1" runs Math.Round(1 / (1/30)) = 30 frames.
    /// </summary>
    public const float FrameTime = 1 / 30f;
    readonly TextWriter output;
    // The fingers held down, by number, at their position from the top-left.
    readonly SortedDictionary<int, Vector2> fingers = new SortedDictionary<int, Vector2>();

    /// <summary>
    /// Scenes must be registered before PlayerLoop.Start, because Start loads scene 0 at once.
    /// </summary>
    public Player(bool secondMenu, TextWriter output)
    {
        this.output = output;
        Scenes.Register(secondMenu);
        PlayerLoop.Start(800, 480, FrameTime);
    }

    public static void Main(string[] args)
    {
        // Only a first argument of exactly "menu" picks the second front end.
        Player player = new Player(args.Length > 0 && args[0] == "menu", Console.Out);
        string line;
        // Stops at the end of input, or once a frame has turned the player loop off by quitting.
        while (PlayerLoop.running && (line = Console.ReadLine()) != null)
            try
            {
                if (line.Trim().Length > 0)
                    player.Do(line);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                // A bad command, a bad number or a line with too few words prints its message, and
                // reading goes on with the next line.
                Console.WriteLine(e.Message);
            }
    }

    public void Do(string line)
    {
        // Extra spaces are dropped, so word[0] is the command; a missing word makes word[n] throw
        // IndexOutOfRangeException.
        string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word[0])
        {
            case "tap":
                // Picks one above the highest finger held, so a tap never clashes with a finger
                // from "down"; with fingers 0 and 3 held, it gets 4.
                int finger = fingers.Count == 0 ? 0 : fingers.Keys.Max() + 1;
                fingers[finger] = At(word[1], word[2]);
                // A tap takes two frames: the Ended frame is the one in which a GUI button under
                // it counts as pressed.
                Frame(finger, TouchPhase.Began);
                Frame(finger, TouchPhase.Ended);
                fingers.Remove(finger);
                break;
            case "down":
            case "move":
                // A "down" on a finger already held restarts it there, and a "move" on a finger
                // not held adds it.
                fingers[int.Parse(word[1])] = At(word[2], word[3]);
                Frame(int.Parse(word[1]), word[0] == "down" ? TouchPhase.Began : TouchPhase.Moved);
                break;
            case "up":
                // The Ended frame is sent before the finger is removed, so that frame still
                // carries its touch.
                Frame(int.Parse(word[1]), TouchPhase.Ended);
                fingers.Remove(int.Parse(word[1]));
                break;
            case "key":
                // Finger -1 matches no held finger, so all stay Stationary; only "escape" sets the
                // flag, and any other key gives a plain frame.
                Frame(-1, TouchPhase.Stationary, word[1] == "escape");
                break;
            case "wait":
                // For example, "wait 0.5" gives Math.Round(15) = 15 frames.
                for (int frame = 0; frame < Math.Round(Number(word[1]) / FrameTime); frame++)
                    Frame(-1, TouchPhase.Stationary);
                break;
            case "put":
                Find(word[1]).transform.position = new Vector3(Number(word[2]), Number(word[3]), Number(word[4]));
                break;
            case "hit":
                // Only the first object's scripts get OnCollisionEnter, with the second object as
                // the one hit.
                PlayerLoop.Collide(Find(word[1]), Find(word[2]));
                break;
            case "show":
                Show(Find(word[1]));
                break;
            case "screen":
                output.WriteLine($"scene {PlayerLoop.loadedLevel} {Application.loadedLevelName}");
                foreach (Drawn drawn in PlayerLoop.drawn)
                    output.WriteLine($"  {drawn.kind} {drawn.rect} \"{drawn.text}\" {drawn.background}");
                break;
            default:
                throw new ArgumentException("unknown command: " + line);
        }
    }

    // One frame with the held fingers: the one named gets this phase, the others stay still.
    void Frame(int changed, TouchPhase phase, bool escape = false)
    {
        if (!PlayerLoop.running)
            return;
        // Fingers are kept with y from the top, while touches count y from the bottom, so a finger
        // at y 100 on the 480-high screen gives 380.
        PlayerLoop.Frame(fingers.Select(f => new Touch(f.Key,
            new Vector2(f.Value.x, Screen.height - f.Value.y), f.Key == changed ? phase : TouchPhase.Stationary)).ToArray(), escape);
    }

    // As an inspector shows it: position, rotation, and each component's fields.
    void Show(GameObject shown)
    {
        output.WriteLine($"{shown.name} position {shown.transform.position} rotation {shown.transform.rotation}");
        foreach (Component component in shown.GetComponents<Component>())
        {
            output.WriteLine("  " + component.GetType().Name);
            // DeclaredOnly leaves out inherited fields such as gameObject.
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                output.WriteLine($"    {field.Name} = {field.GetValue(component) ?? "null"}");
        }
    }

    /// <summary>
    /// A name with no active object throws ArgumentException, which Main prints.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static Vector2 At(string x, string y) => new Vector2(Number(x), Number(y));

    /// <summary>
    /// The invariant culture always reads "1.5" with a dot as the decimal sign.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}

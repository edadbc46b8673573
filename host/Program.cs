/*
 * Drives the engine from standard input. It registers and starts the first scene, lets one second
 * pass, then reads one command per line until input ends, the quit command comes or the engine
 * asks to quit. Most commands act and then run frames so their effect shows, and an empty line
 * runs a single frame.
 */
using System;
using System.Globalization;
using UnityEngine;

// The example that does the host's part (Unity's player): registers the game's scenes, starts the
// first one, runs frames and takes typed commands on standard input.
public static class Program
{
    public static int Main(string[] args)
    {
        GameScenes.RegisterAll();
        EngineHost.Start(GameScenes.First);
        EngineHost.Wait(1f);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                EngineHost.Step();
                continue;
            }
            switch (words[0])
            {
                case "tap":
                    // Substring(4) drops "tap" and the character after it, so a name with spaces
                    // stays whole: "tap Play Now" taps "Play Now".
                    string name = line.Trim().Substring(4).Trim();
                    if (!EngineHost.Tap(name))
                    {
                        Console.WriteLine("nothing to tap named " + name);
                    }
                    EngineHost.Step();
                    break;
                case "slide":
                    // The value is parsed with the invariant culture, so "0.5" reads the same
                    // whatever the machine's locale.
                    if (!EngineHost.Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)))
                    {
                        Console.WriteLine("nothing to slide named " + words[1]);
                    }
                    EngineHost.Step();
                    break;
                case "wait":
                    EngineHost.Wait(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f);
                    break;
                case "screen":
                    Console.WriteLine(EngineHost.Screen());
                    break;
                case "touch":
                    EngineHost.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    EngineHost.Step(2);
                    break;
                case "back":
                    EngineHost.Back();
                    EngineHost.Step();
                    break;
                case "quit":
                    return 0;
                default:
                    // An unknown word only prints the command list and runs no frame.
                    Console.WriteLine("commands: tap NAME, slide NAME VALUE, wait SECONDS, screen, touch X Y, back, quit");
                    break;
            }
        }
        return 0;
    }
}

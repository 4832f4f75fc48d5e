/*
 * Drives the game from standard input as a text console. It loads a scene, by default Main, and
 * then handles one command per line until input ends. Each command either advances the frame loop
 * in Engine, sends a message to a named object, presses a key, writes a preference, reloads a
 * scene or prints the active objects. Unknown or malformed commands, and any exception a command
 * throws, are reported and the loop goes on.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads a scene (Main when none is given), then reads one command a line
/// until the end of its input. See README.md for the commands.
/// </summary>
public static class Program {
    public static void Main(string[] args) {
        // Makes float parsing accept "1.5" and makes printed vectors use a dot, whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Application.LoadLevel requests reach Scenes.Load through this hook, at the end of the
        // frame that made them.
        Engine.loadLevel = level => Scenes.Load(level);
        Load(args.Length > 0 ? args[0] : "Main");
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // An exception from game code ends only the current command, not the session.
            try {
                if (!Run(words))
                    Console.WriteLine("unknown command: " + line);
            } catch (Exception e) {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static bool Run(string[] words) {
        switch (words[0]) {
            // A guard that fails, as in "wait x", falls through to return false and is reported as
            // an unknown command.
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                Engine.Run(seconds);
                return true;
            // One frame runs even when the object is missing, so "click" always advances time by a
            // frame.
            case "click" when words.Length == 3 || words.Length == 4:
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                    Console.WriteLine("no object " + words[1]);
                else
                    target.SendMessage(words[2], words.Length == 4 ? Arg(words[3]) : null);
                Engine.Step();
                return true;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                Engine.Press(key);
                Engine.Step();
                return true;
            // This only stores the value; no frame runs, so the game sees it when it next reads
            // the key.
            case "pref" when words.Length == 3 && int.TryParse(words[2], out int value):
                PlayerPrefs.SetInt(words[1], value);
                return true;
            case "load" when words.Length == 2:
                Load(words[1]);
                return true;
            case "show" when words.Length == 1:
                foreach (GameObject go in Engine.scene)
                    if (go.activeSelf)
                        Console.WriteLine(go.name + " " + go.tag + " " + go.transform.position + " scale " + go.transform.localScale);
                return true;
        }
        return false;
    }

    static void Load(string scene) {
        if (!Scenes.Load(scene))
            Console.WriteLine("no scene " + scene);
    }

    /// <summary>
    /// Tries int before float, so "3" is sent as an int, "3.5" as a float and "abc" as a string.
    /// </summary>
    static object Arg(string word) {
        if (int.TryParse(word, out int i))
            return i;
        if (float.TryParse(word, out float f))
            return f;
        return word;
    }
}

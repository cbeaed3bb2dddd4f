// The start of the game: loads the Menu, then takes the player's input as typed commands, one a line,
// and runs the frames it is told to (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Scenes.Register must run before the first Engine.Load, because Load only finds builders that
// Register has put into Engine.scenes.
Scenes.Register();
Engine.Load("Menu");
string line;
// The loop ends when Application.Quit sets quitRequested or when the input runs out and ReadLine
// gives null.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    // RemoveEmptyEntries drops the empty words that repeated spaces would leave. A blank line
    // gives no words, so FirstOrDefault is null and matches case null.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Rejoining the words after the command with single spaces lets names that hold spaces be
    // given, such as "show Enemy Spawner".
    string rest = string.Join(' ', words.Skip(1));
    try
    {
        switch (words.FirstOrDefault())
        {
            case null: break;
            // The value defaults to 1, so "hold Horizontal -1" holds the axis at -1, and "hold
            // Fire1" gives it 1.
            case "hold": Input.Hold(words[1], words.Length > 2 ? float.Parse(words[2]) : 1); break;
            case "release": Input.Release(words[1]); break;
            case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2])); break;
            // An object with no entry in Scenes.clicks throws KeyNotFoundException, which the
            // catch below reports. No match gives an empty list, so nothing runs.
            case "click": Named(rest).ForEach(obj => Scenes.clicks[obj]()); break;
            case "hover": Named(rest).ForEach(obj => obj.GetComponent<ButtonSound>().HoverSound()); break;
            case "run":
                // "run 0" or a negative count runs no frame but still prints the status.
                for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
                Status();
                break;
            case "show": Named(rest).ForEach(Show); break;
            case "quit": return;
            default: Console.WriteLine($"unknown command '{words[0]}'"); break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
    {
        // Only bad numbers, missing words and unknown click targets are reported here. Any other
        // exception leaves the loop and ends the program.
        Console.WriteLine($"'{line}': {e.Message}");
    }
}

/// <summary>The active object of that name, if there is one.</summary>
static List<GameObject> Named(string name)
{
    // Take(1) keeps the first match when names repeat, as they do for copies such as
    // "Enemy(Clone)".
    List<GameObject> found = Engine.Live.Where(o => o.name == name).Take(1).ToList();
    if (found.Count == 0) Console.WriteLine($"no object named '{name}'");
    return found;
}

// GroupBy keeps the order in which names first appear, so "Wall", "Wall", "Cursor" gives "Wall x2,
// Cursor".
static string Counted(IEnumerable<string> names) =>
    string.Join(", ", names.GroupBy(n => n).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key));

static void Status()
{
    List<GameObject> live = Engine.Live.ToList();
    IEnumerable<string> texts = live.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => $"\"{t.text}\"");
    Console.WriteLine($"frame {Engine.frame} | {Engine.scene} | texts: {string.Join(", ", texts)} | objects: {Counted(live.Select(o => o.name))} | sounds: {Counted(AudioSource.played)}");
    // Clearing the list means each status shows only the sounds played since the one before.
    AudioSource.played.Clear();
}

static void Show(GameObject obj)
{
    Console.WriteLine($"{obj.name} ({obj.tag}) at {obj.transform.position}");
    foreach (Component component in obj.GetComponents<Component>())
    {
        IEnumerable<string> fields = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Select(f => $"{f.Name}={Format(f.GetValue(component))}");
        Console.WriteLine($"  {component.GetType().Name}: {string.Join(", ", fields)}");
    }
}

// Dictionaries are spelled out key by key, such as an Animator's parameters, because their own
// ToString shows only the type.
static object Format(object value) => value is IDictionary d
    ? "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => $"{k}={d[k]}")) + "}"
    : value;

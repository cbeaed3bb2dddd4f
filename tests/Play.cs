using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads a scene through the start's own builders and runs the frame loop.</summary>
static class Play
{
    public static void Load(string scene)
    {
        Scenes.Register();
        foreach (string button in new[] { "Horizontal", "Vertical", "Fire", "Cancel" }) Input.Release(button);
        AudioSource.played.Clear();
        Engine.Load(scene);
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static int Count(string name) => Engine.Live.Count(o => o.name == name);
}

using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps static singletons, time and prefs: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Clear();
    }

    /// <summary>A level of the game, its gameplay scene filled, the chosen car spawned and everything started.</summary>
    protected static void Play(string level)
    {
        Scene.Player();
        Run(0.1f);
        MadLevelManager.MadLevel.LoadLevelByName(level);
        Scene.Fill("Gameplay");
        Run(0.1f);
    }

    protected static void Run(float seconds, int frames = 1)
    {
        for (int i = 0; i < frames; i++) Host.Frame(seconds);
    }

    /// <summary>What an action writes to the console, errors included.</summary>
    protected static string Logged(Action act)
    {
        TextWriter output = Console.Out, error = Console.Error;
        StringWriter text = new StringWriter();
        Console.SetOut(text);
        Console.SetError(text);
        try { act(); }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return text.ToString();
    }

    /// <summary>A private field of a script, as the engine's inspector shows it.</summary>
    protected static T Field<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    protected static AudioSource[] Sources(SoundManager sound)
    {
        return sound.GetComponents<AudioSource>();
    }
}

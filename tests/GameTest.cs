using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays in a fresh working folder (saves and PlayerPrefs), from the menu, with a fixed seed.</summary>
public abstract class GameTest : IDisposable
{
    readonly string oldDirectory = Directory.GetCurrentDirectory();
    readonly string directory = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Directory.CreateDirectory(directory);
        Directory.SetCurrentDirectory(directory);
        GameAssets.dataSave = null;
        Engine.QuitRequested = false;
        UnityEngine.Random.InitState(7);
        Host.Start();
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(oldDirectory);
        try { Directory.Delete(directory, true); } catch (IOException) { }
    }

    protected static string Run(params string[] commands)
    {
        string output = "";
        foreach (var c in commands) output += Host.Run(c);
        return output;
    }

    /// <summary>Starts a game from the menu and plays the given number of rounds.</summary>
    protected static void StartGame(int rounds = 0)
    {
        Run("click Menu/Start", "frames 10");
        for (int i = 0; i < rounds; i++) Run("click Canvas/Next", "frames 20");
    }

    protected static T Get<T>(string path) { return Host.Find(path).GetComponent<T>(); }
    protected static string TextOf(string path) { return Get<Text>(path).text; }
    protected static TeamMain Team(string name) { return Get<TeamMain>("Canvas/Teams/" + name); }
}

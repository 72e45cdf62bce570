using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes afresh and plays them through its commands, as a player would; keeps what the game prints.
static class Game
{
    static bool registered;
    static StringWriter output;

    public static void Load(string scene, int seed = 1)
    {
        Reset(seed);
        Program.Run("scene " + scene);
    }

    // A new player: nothing saved, no ad ready, silence, the button up.
    public static void Reset(int seed = 1)
    {
        // Scenes are registered once per test run; the flag keeps later resets from registering
        // them again.
        if (!registered) Scenes.Register();
        registered = true;
        PlayerPrefs.DeleteAll();
        Advertisement.ready.Clear();
        Microphone.level = 0;
        Input.SetMouseButton(false);
        AdMobAdsManager.showAdsCounter = 0;
        // A fixed seed makes random choices repeat from run to run.
        UnityEngine.Random.InitState(seed);
        // A fresh writer on every reset means Printed holds only what was printed since the last
        // reset.
        output = new StringWriter();
        Console.SetOut(output);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    public static string Printed { get { return output.ToString(); } }

    public static T Get<T>(string objectName) { return GameObject.Find(objectName).GetComponent<T>(); }
}

// The host: Unity's part for the game's scripts, on the stand-in. It loads a scene and feeds it a player's typed input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float FrameTime = 1f / 30;

    public static void Main(string[] args)
    {
        Scenes.Register();
        load(args.Length > 0 ? args[0] : "balloons");
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        Console.WriteLine("> " + line.Trim());
        switch (w[0])
        {
            case "wait":
                for (int i = (int)Math.Round(number(w[1]) / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
                break;
            case "click": mouse(w, true); mouse(w, false); break;
            case "press": mouse(w, true); break;
            case "move": mouse(w, Input.held); break;
            case "release": mouse(w, false); break;
            case "call":
            case "anim":
                GameObject go = GameObject.Find(w[1]);
                if (go == null) Console.WriteLine("no active object " + w[1]);
                else if (w[0] == "call") go.SendMessage(w[2], w.Length > 3 ? w[3] : null);
                else animate(go.GetComponent<Animator>(), w[2], w[3]);
                break;
            case "scene": load(w[1]); break;
            case "mic": Microphone.level = number(w[1]); break;
            case "ads": Advertisement.ready.Add("rewardedVideo"); break;
            case "show": show(); break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }

    // A loaded scene is on the screen after its first frame (Awake and Start have run): only then does a player act.
    static void load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(FrameTime);
    }

    static float number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    // The mouse at a screen point for one frame, its button held or not.
    static void mouse(string[] w, bool held)
    {
        if (w.Length > 2) Input.mousePosition = new Vector3(number(w[1]), number(w[2]), 0);
        Input.SetMouseButton(held);
        Engine.Frame(FrameTime);
    }

    // What the host's animation controller does: sets one of the Animator's parameters.
    static void animate(Animator animator, string parameter, string value)
    {
        if (bool.TryParse(value, out bool b)) animator.SetBool(parameter, b);
        else if (int.TryParse(value, out int i)) animator.SetInteger(parameter, i);
        else animator.SetFloat(parameter, number(value));
    }

    static string at(Component c) { return "at " + (Vector2)c.transform.position; }

    static void show()
    {
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
            if (t.enabled) Console.WriteLine("text " + t.name + " \"" + t.text + "\" " + at(t));
        foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>())
            if (i.enabled) Console.WriteLine("image " + i.name + " " + i.color + (i.sprite ? " sprite " + i.sprite.name : "") + " " + at(i));
        Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }
}

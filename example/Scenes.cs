// The host's scenes: what Unity's scene files hold, built in code on the stand-in (no scene files, no art). Only wiring: the game is in src/.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void Register()
    {
        string[] layers = { "characterOrgan", "audioSourceObject", "fireTrigger", "balloons" };
        for (int i = 0; i < layers.Length; i++) LayerMask.names[8 + i] = layers[i];
        Physics2D.IgnoreLayerCollision(11, 11);
        SceneManager.builders["balloons"] = () => Balloons(false);
        SceneManager.builders["math"] = () => Balloons(true);
        SceneManager.builders["football"] = Football;
        SceneManager.builders["mainRoom"] = MainRoom;
        SceneManager.builders["prayer"] = Prayer;
        SceneManager.builders["kitchen"] = Kitchen;
        SceneManager.builders["store"] = Store;
        SceneManager.builders["clothsRoom"] = ClothsRoom;
        SceneManager.builders["gameChoose"] = () => MainCamera(Vector3.zero);
    }

    static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    // A UI object: its RectTransform's centre at (x, y) in its parent, w by h.
    static GameObject Rect(string name, Transform parent, float x, float y, float w = 100, float h = 100)
    {
        GameObject go = Obj(name, parent, typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(w, h);
        return go;
    }

    static T Ui<T>(string name, Transform parent, float x, float y, float w = 100, float h = 100) where T : Component
    {
        return Rect(name, parent, x, y, w, h).AddComponent<T>();
    }

    static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

    static AudioSource Sound(GameObject go, string clip, float seconds)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip, seconds);
        return source;
    }

    // "sceneHandler" with the saved state, the goods and the scene switch, and the AdMob object "Admob".
    static playerPrefs SceneHandler()
    {
        Obj("Admob", null, typeof(AdMob));
        return Obj("sceneHandler", null, typeof(playerPrefs), typeof(goodsManager), typeof(switchScene)).GetComponent<playerPrefs>();
    }

    static Camera MainCamera(Vector3 position)
    {
        GameObject go = Obj("Main Camera", null, typeof(Camera));
        go.tag = "MainCamera";
        go.transform.position = position;
        return go.GetComponent<Camera>();
    }

    static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    // An Animator whose controller has these parameters.
    static Animator WithAnimator(GameObject go, params string[] parameters)
    {
        var animator = go.AddComponent<Animator>();
        animator.parameters = Array.ConvertAll(parameters, p => new AnimatorControllerParameter { name = p });
        return animator;
    }
}

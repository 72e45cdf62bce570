/*
 * Builds the main room and the prayer scene in code. The main room creates the saved-state
 * objects, the music, a room of tappable sound objects, the coin, rate and message UI, and three
 * inactive child models. PlayerManager receives those models along with the coin button and its
 * background. The prayer scene builds a starting camera and the prayer choice buttons, and wires
 * them with the saved state into the prayer script on the child object. ChildModel, Organ and
 * RoomObject are shared builders that set the tags and the layers 8 and 9.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The parameters the child's scripts set on its animator in the main room.
    static readonly string[] childParameters =
    {
        "mainRoomVisits", "lastTransitionSince", "headHit", "bellyHit", "handHit", "takeDamage", "isListening", "isTalking",
        "sleep_percent", "play_percent", "pray_percent", "eat_percent", "lastHitSince", "lastReminderSince", "privateAction", "throughCoin"
    };

    // One of the three child models (inactive): its animator, a mesh with 4 materials, the organ boxes.
    static GameObject ChildModel(string name)
    {
        GameObject model = Obj(name);
        WithAnimator(model, childParameters);
        var mesh = Obj("mesh", model.transform).AddComponent<Renderer>();
        mesh.materials = new Material[4];
        // Each material is named after its model and slot, e.g. "neatStylePlayer material 3".
        for (int i = 0; i < 4; i++) mesh.materials[i] = new Material { name = name + " material " + i };
        Organ(model, "head", new Vector3(0, 2, 0), new Vector3(1.5f, 1.5f, 1));
        Organ(model, "belly", Vector3.zero, new Vector3(2, 2, 1));
        Organ(model, "hand", new Vector3(2, 0, 0), new Vector3(1, 1, 1));
        // Models are built inactive, so GameObject.Find, and with it the host's call and anim
        // commands, will not reach them until one is activated.
        model.SetActive(false);
        return model;
    }

    static void Organ(GameObject model, string tag, Vector3 position, Vector3 size)
    {
        GameObject organ = Obj(tag, model.transform);
        organ.tag = tag;
        // Layer 8 is "characterOrgan" as named in Register; the tag equals the object's name
        // (head, belly or hand).
        organ.layer = 8;
        // Local to the model: the head sits 2 units above the belly at the model's origin, and the
        // hand 2 units to its right.
        organ.transform.localPosition = position;
        Box(organ, size);
    }

    // A room object that plays its sound when tapped.
    static void RoomObject(string name, Transform parent, Vector3 position, float seconds)
    {
        GameObject go = Obj(name, parent);
        // Layer 9 is "audioSourceObject"; the clip takes the object's own name, so "radio" gets a
        // 3-second "radio" clip.
        go.layer = 9;
        go.transform.localPosition = position;
        Sound(go, name, seconds);
        Box(go, new Vector3(1.5f, 1.5f, 1));
    }

    static void MainRoom()
    {
        playerPrefs prefs = SceneHandler();
        Obj("globalVariables", null, typeof(globalVariables));
        Obj("AudioManager", null, typeof(AudioManager));
        GameObject music = Obj("backgroundMusic");
        // Started at once on a 600-second clip, before MusicObject is added.
        Sound(music, "mainRoomMusic", 600).Play();
        music.AddComponent<MusicObject>();
        MainCamera(new Vector3(0, 0, -10));

        // The room: its objects' sounds and the script that plays them on a tap.
        GameObject room = Obj("room", null, typeof(playAudioOnClick), typeof(onSceneLeave));
        RoomObject("radio", room.transform, new Vector3(-5, -2, 5), 3);
        RoomObject("clock", room.transform, new Vector3(5, 3, 5), 2);

        // The UI.
        GameObject canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(assignMainCameraToCanvasRender));
        Ui<Text>("fps", canvas.transform, -350, 270, 100, 30).gameObject.AddComponent<calcFPS>();
        GameObject coinBG = Rect("throughCoinBG", canvas.transform, 330, -230, 140, 140);
        coinBG.AddComponent<Image>();
        GameObject particles = Obj("coinParticles", canvas.transform, typeof(ParticleSystem));
        // Default 100 by 100, centred on its 140 by 140 background; created after the background,
        // so as a later sibling it draws above it.
        Image coin = Ui<Image>("throughCoinButton", canvas.transform, 330, -230);
        coin.sprite = new Sprite { name = "coin" };
        var coinScript = coin.gameObject.AddComponent<throughCoinButtonScript>();
        coinScript.disabledCoinSprite = new Sprite { name = "coinDisabled" };
        coinScript.coinParticlesSystem = particles;
        Image rate = Ui<Image>("rateButton", canvas.transform, 330, 230);
        rate.sprite = new Sprite { name = "rate" };
        rate.gameObject.AddComponent<changeSprite>().alternativeSprite = new Sprite { name = "ratePressed" };
        var rated = rate.gameObject.AddComponent<disableButtonIfDidPrefs>();
        rated.playerPrefsVariable = "rated";
        rated.disabledSprite = new Sprite { name = "rateDisabled" };
        var url = rate.gameObject.AddComponent<openURL>();
        url.url = "itms-apps://itunes.apple.com/app/id1234567890";
        url.alternative = "https://itunes.apple.com/app/id1234567890";
        GameObject message = Rect("message", canvas.transform, 0, 0, 500, 300);
        message.AddComponent<Image>();
        message.AddComponent<closeMessage>();
        Ui<Text>("messageText", message.transform, 0, 0, 400, 200).text = "Talk to me!";

        // The child: the models of the three styles; PlayerManager keeps the current cloth's one.
        var manager = Obj("PlayerManager").AddComponent<PlayerManager>();
        manager.playerPrefs = prefs;
        manager.throughCoinButton = coinScript;
        manager.throughCoinBG = coinBG;
        manager.islamicStylePlayer = ChildModel("islamicStylePlayer");
        manager.casualStylePlayer = ChildModel("casualStylePlayer");
        manager.neatStylePlayer = ChildModel("neatStylePlayer");
    }

    static void Prayer()
    {
        playerPrefs prefs = SceneHandler();
        Obj("globalVariables", null, typeof(globalVariables));
        Camera starting = Obj("StartingCamera", null, typeof(Camera)).GetComponent<Camera>();
        starting.transform.position = new Vector3(0, 3, -5);
        // Tilted 30 degrees down from (0, 3, -5) and disabled, so only the main camera renders;
        // faceTheCharacter holds it as a reference.
        starting.transform.rotation = Quaternion.Euler(30, 0, 0);
        starting.enabled = false;
        MainCamera(new Vector3(0, 0, -10)).gameObject.AddComponent<faceTheCharacter>().startingCamera = starting;

        GameObject canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(assignMainCameraToCanvasRender));
        GameObject choose = Rect("prayerChooseCanvas", canvas.transform, 0, 0, 600, 400);
        string[] prayers = { "fajr", "zuhr", "asr", "mugreb", "ishaa" };
        for (int i = 0; i < prayers.Length; i++)
            Ui<Image>(prayers[i] + "Button", choose.transform, -240 + i * 120, 0).sprite = new Sprite { name = prayers[i] };
        Image next = Ui<Image>("nextButton", canvas.transform, 330, -230);
        next.sprite = new Sprite { name = "next" };
        var nextSprite = next.gameObject.AddComponent<changePrayNextSprite>();
        nextSprite.alternativeSprite = new Sprite { name = "nextPressed" };
        nextSprite.disabledSprite = new Sprite { name = "nextDisabled" };
        // 60 by 60, placed 100 above the next button at the same x.
        Image attention = Ui<Image>("attention", canvas.transform, 330, -130, 60, 60);
        attention.sprite = new Sprite { name = "attention" };

        GameObject child = Obj("saudi_child");
        // The prayer script's animator gets these seven parameters; the host's anim command can
        // set them by name.
        WithAnimator(child, "hasDoneIntro", "waitingForNextClick", "lastHitSince", "Hit", "choosenPrayerType", "totalRukouCount", "isLoud");
        var script = child.AddComponent<prayer>();
        script.playerPrefs = prefs;
        script.prayerChooseCanvas = choose;
        script.changePrayNextSprite = nextSprite;
        script.attentionSprite = attention;
    }
}

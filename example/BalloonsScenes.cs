/*
 * Builds the balloons scene in code, for the colour game or, with math, the math game. It makes a
 * root canvas whose children take screen points as positions, and the cloud, balloon,
 * bombed-balloon and bonus prefabs. One "balloons" object carries the game script, its mode script
 * and every audio source. The balloons component receives each prefab, sound and UI element
 * through its public fields, and the mode script receives the error display.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The colour game, or with math the math game: the canvases sit at the screen's bottom centre, so a balloon's position is its screen point.
    static void Balloons(bool math)
    {
        float w = Screen.width, h = Screen.height;
        playerPrefs prefs = SceneHandler();
        MainCamera(new Vector3(w / 2, h / 2, -10));
        // The root sits at (0, 0) and is w by h, so a child's anchored position equals its screen
        // point: Sky at (w/2, h/2) covers the whole screen.
        Transform ui = Rect("Canvas", null, 0, 0, w, h).transform;
        Ui<Image>("Sky", ui, w / 2, h / 2, w, h).gameObject.AddComponent<balloonsSkyColor>();
        GameObject cloud = Engine.Template(Rect("Cloud", null, 0, 0, 150, 80));
        cloud.AddComponent<Image>();
        cloud.AddComponent<balloonsCloud>();
        Rect("Clouds", ui, 0, h, w, h).AddComponent<balloonsUIClouds>().cloudsStyles = new[] { cloud };
        // balloon.setPosition reads this canvas's width for its lanes: with w = 800 each lane is
        // 160 wide and Lane1 sits at local x = -320, screen x 80.
        Transform canvas = Rect("BalloonsCanvas", ui, w / 2, 0, w, h).transform;
        Rect("BombedBalloonsCanvas", ui, w / 2, 0, w, h);
        GameObject top = Rect("TopBoundary", ui, w / 2, h / 2, w, h);
        top.layer = 2;
        top.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        top.GetComponent<BoxCollider2D>().isTrigger = true;

        GameObject game = Obj("balloons");
        balloons_mode mode = math ? game.AddComponent<balloons_mathMode>() : game.AddComponent<balloons_colorMode>();
        balloons b = game.AddComponent<balloons>();
        b.gameModeScript = mode;
        b.playerPrefs = prefs;
        // Only the math game gives ordinary balloons a Text; feature balloons never have one, so
        // setText on them does nothing.
        b.balloonsPrefabs = new[] { Balloon("Balloon", false, math) };
        b.featureBalloonsPrefabs = new[] { Balloon("FeatureBalloon", true, false) };
        GameObject bombed = Rect("BombedBalloon", null, 0, 0, 80, 100);
        bombed.AddComponent<bombedBalloon>();
        Ui<Image>("Style", bombed.transform, 0, 0, 80, 100);
        b.bombedBalloonsPrefabs = new[] { Engine.Template(bombed) };
        b.bonusTextPrefab = Rect("BonusText", null, 0, 0, 50, 50).AddComponent<balloonBonus>();
        Engine.Template(Ui<Text>("Text", b.bonusTextPrefab.transform, 0, 0, 50, 50).transform.parent.gameObject);
        b.colorNameAudio = game.AddComponent<AudioSource>();
        b.popSoundSources = new[] { game.AddComponent<AudioSource>(), game.AddComponent<AudioSource>(), game.AddComponent<AudioSource>() };
        b.backgroundMusic = Sound(game, "music", 120);
        b.balloonBlowSound = Sound(game, "blow", 1);
        // Clip lengths are in seconds: "pop" at 0.3 s is 13230 samples at 44100 Hz.
        b.PopSounds = new[] { Clip("pop", 0.3f) };
        b.FeatureSounds = new[] { Clip("feature", 0.5f) };
        b.wrongBalloonSounds = new[] { Clip("wrong", 0.4f) };
        b.BonusSounds = new[] { Clip("bonus", 0.5f) };
        b.winAudioClip = Clip("win", 2);
        b.loseAudioClip = Clip("lose", 2);
        b.particles = Obj("Particles", Rect("ParticlesCanvas", ui, w / 2, h / 2, w, h).transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        b.scoreUI = Ui<Text>("Score", ui, 60, h - 30);
        b.bestRecordUI = Ui<Text>("BestRecord", ui, w - 60, h - 30);
        b.currentColorUI = Ui<Image>("CurrentColor", ui, w / 2, h - 30, 60, 60);
        b.currentColorUI.gameObject.AddComponent<Animation>();
        if (math) b.textGameObject = Ui<Text>("Equation", ui, w / 2, h - 90, 300, 60);
        b.gameOverCanvas = Panel("GameOverCanvas", ui);
        b.NewRecordCanvas = Panel("NewRecordCanvas", ui);
        b.ExtraLifeCanvas = Panel("ExtraLifeCanvas", ui);
        b.ExtraLifeCanvas.AddComponent<balloonsExtraLifeScript>();
        if (math)
        {
            var hearts = (balloons_mathMode)mode;
            // One heart per allowed error, in a row 50 apart from x = 40: 40, 90, 140 and so on.
            hearts.errorsSprite = new Image[b.maxAllowedErrors];
            for (int i = 0; i < hearts.errorsSprite.Length; i++) hearts.errorsSprite[i] = Ui<Image>("Error" + i, ui, 40 + 50 * i, h - 90, 40, 40);
        }
        else
        {
            var colors = (balloons_colorMode)mode;
            colors.errorsSprite = Ui<Image>("Errors", ui, w - 60, h - 90, 100, 40);
            // One sprite per error count from 0 to the maximum, so maxAllowedErrors + 1 of them,
            // named errors_0 upward.
            colors.spritesByErrors = new Sprite[b.maxAllowedErrors + 1];
            for (int i = 0; i < colors.spritesByErrors.Length; i++) colors.spritesByErrors[i] = new Sprite { name = "errors_" + i };
        }
        Obj("Buttons", ui).AddComponent<balloonsButtons>().pauseMenu = Panel("PauseMenu", ui);
    }

    // A balloon prefab: body "Style", feature sprite "Shape", the "Triggers" box and, in the math game, a Text.
    static GameObject Balloon(string name, bool feature, bool withText)
    {
        // "Style" and "Shape" must keep these names, because balloon.Awake finds its images by
        // them; its GetComponentInChildren<Text> finds the math game's "Text" child.
        GameObject go = Rect(name, null, 0, 0, 80, 100);
        go.AddComponent<balloonMovement>();
        go.AddComponent<balloon>();
        if (feature) go.AddComponent<featureBalloon>();
        Ui<Image>("Style", go.transform, 0, 0, 80, 100);
        Ui<Image>("Shape", go.transform, 0, 0, 40, 40);
        GameObject triggers = Rect("Triggers", go.transform, 0, 0, 80, 100);
        // Layer 11 is named "balloons" in Scenes.Register, which also turns off collisions between
        // two layer-11 colliders, so two balloons' Triggers boxes never collide.
        triggers.layer = 11;
        triggers.AddComponent<balloonTriggers>();
        triggers.AddComponent<BoxCollider2D>().size = new Vector2(80, 100);
        if (withText) Ui<Text>("Text", go.transform, 0, 0, 80, 40);
        return Engine.Template(go);
    }

    // A hidden panel with a Text, in the middle of the screen.
    static GameObject Panel(string name, Transform ui)
    {
        GameObject panel = Ui<Image>(name, ui, Screen.width / 2, Screen.height / 2, 300, 200).gameObject;
        Ui<Text>("Text", panel.transform, 0, 0, 200, 50);
        // Hidden at build; balloonsExtraLifeScript.showPanel writes its score into the Text child
        // made above.
        panel.SetActive(false);
        return panel;
    }
}

/*
 * Builds the football scene in code: the shared save object, two cameras, the speed and power UI,
 * the ball, the goal with its posts and boo box, the player and a target. All of these are then
 * handed to the footballPlayer and footballScoreHandler scripts. Both scripts get the same
 * playerPrefs instance from SceneHandler, and the target object is both the score trigger and the
 * shape given to targetsScript.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The pitch along +z: player at z -1.5, ball at 0, target points at z 4..6, goal line at z 8 (mouth x -3..3, y 0..3),
    // the boo box above and behind the crossbar. The view camera starts at z 2 and moves back to z -5 for the shot.
    static void Football()
    {
        playerPrefs prefs = SceneHandler();

        var startingCamera = Obj("startingCamera", null, typeof(Camera));
        // Disabled so only the Main Camera renders; faceTheCharacter keeps it as a reference at z
        // 2.
        startingCamera.GetComponent<Camera>().enabled = false;
        startingCamera.transform.position = new Vector3(0, 1.5f, 2);
        Camera camera = MainCamera(new Vector3(0, 1.5f, -5));
        camera.gameObject.AddComponent<faceTheCharacter>().startingCamera = startingCamera.GetComponent<Camera>();

        var canvas = Obj("Canvas", null, typeof(Canvas));
        Text speed = Ui<Text>("speed", canvas.transform, -300, 260, 200, 40);
        Text power = Ui<Text>("power", canvas.transform, -300, 220, 200, 40);
        Slider slider = Ui<Slider>("powerSlider", canvas.transform, -300, 180, 200, 20);

        var startingPoint = Obj("ballStartingPoint");
        var playerStartingPoint = Obj("playerStartingPoint");
        playerStartingPoint.transform.position = new Vector3(0, 0, -1.5f);

        var ball = Obj("ball");
        ball.tag = "ball";
        ball.AddComponent<Rigidbody>();
        Box(ball, new Vector3(0.3f, 0.3f, 0.3f));
        ball.AddComponent<AudioSource>();
        ball.AddComponent<ballSounds>().shootClip = Clip("kick", 0.5f);

        var goal = Obj("goal");
        // Layer 10 is "fireTrigger": Register writes layer names from index 8, so its third name
        // lands at 8 + 2.
        goal.layer = 10;
        goal.transform.position = new Vector3(0, 1.5f, 8);
        Box(goal, new Vector3(6, 3, 0.2f), true);
        // Posts 0.5 wide centred at x ±3.3 span 3.05..3.55, just outside the mouth; the 7.1-wide
        // crossbar spans x -3.55..3.55 and y 3.05..3.55, meeting the posts' outer edges. These
        // boxes are solid, unlike the goal trigger.
        FootballPost("leftPost", new Vector3(-3.3f, 1.5f, 8), new Vector3(0.5f, 3, 0.5f));
        FootballPost("rightPost", new Vector3(3.3f, 1.5f, 8), new Vector3(0.5f, 3, 0.5f));
        FootballPost("crossbar", new Vector3(0, 3.3f, 8), new Vector3(7.1f, 0.5f, 0.5f));

        var boo = Obj("booTrigger");
        boo.transform.position = new Vector3(0, 5.5f, 9.5f);
        // Spans x -7..7, y 3.5..7.5 and z 9..10, so it sits wholly above the crossbar's top (3.55)
        // and behind the goal line.
        Box(boo, new Vector3(14, 4, 1), true);
        boo.AddComponent<booSound>().cr = Sound(boo, "boo", 2);

        var player = Obj("player");
        WithAnimator(player, "shoot", "shootIsHit");
        Box(player, new Vector3(0.6f, 1.6f, 0.6f), true);
        footballPlayer script = player.AddComponent<footballPlayer>();

        var target = Obj("target");
        // Starts on point1's position.
        target.transform.position = new Vector3(-0.4f, 1.2f, 4);
        Box(target, new Vector3(1.2f, 1.2f, 0.2f), true);
        var score = target.AddComponent<footballScoreHandler>();
        target.AddComponent<footballTargetRotate>();
        score.playerPrefs = prefs;
        score.crowdGoalSound = Sound(Obj("crowdGoalSound"), "crowd", 3);
        score.coinSound = Sound(Obj("coinSound"), "coin", 1);
        score.player = script;

        // The target's points: all on the path of a shot aimed low at the middle of the goal.
        var targets = Obj("targets", null, typeof(targetsScript));
        targets.GetComponent<targetsScript>().targetShape = target;
        Obj("point1", targets.transform).transform.position = new Vector3(-0.4f, 1.2f, 4);
        Obj("point2", targets.transform).transform.position = new Vector3(0.4f, 1.6f, 5);
        Obj("point3", targets.transform).transform.position = new Vector3(0, 1.9f, 6);

        script.speedUI = speed;
        script.powerUI = power;
        script.powerSliderUI = slider;
        script.playerPrefs = prefs;
        script.targetsScript = targets.GetComponent<targetsScript>();
        script.ball = ball;
        script.startingPoint = startingPoint.transform;
        script.playerStartingPoint = playerStartingPoint.transform;
    }

    /// <summary>
    /// One solid box for a post or the crossbar, with a 0.5-second "post" clip on its own
    /// AudioSource and postCollision.
    /// </summary>
    static void FootballPost(string name, Vector3 position, Vector3 size)
    {
        var post = Obj(name);
        post.transform.position = position;
        Box(post, size);
        Sound(post, "post", 0.5f);
        post.AddComponent<postCollision>();
    }
}

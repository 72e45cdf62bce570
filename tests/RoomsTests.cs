/*
 * Plays the football, main-room and prayer scenes through Game's commands and checks animator
 * parameters, audio sources, saved prefs, camera positions and printed lines. Events the scenes
 * would receive from clips or the recorder, such as playerIsRuning or setCanRecord, are sent with
 * call commands at times the tests choose. Microphone input is simulated by setting a level with
 * mic commands and waiting. Static fields such as globalVariablesOb.mainRoomVisits carry over
 * between tests, so values based on them are read before loading.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RoomsTests
{
    /// <summary>
    /// GameObject.Find only finds active objects, so the named object must be active.
    /// </summary>
    static Animator Anim(string name) { return Game.Get<Animator>(name); }

    // Aims at a screen point, holds for full power, releases and runs the player into the ball, as the host's clips do.
    static void Shoot(string point)
    {
        Game.Do("press " + point, "wait 1.5", "release", "wait 1", "call player playerIsRuning", "wait 0.5", "call player playerIsStanding");
    }

    static void StartTalking()
    {
        // Marks the child as past its intro and allowed to record, which the microphone tests need
        // before any listening.
        Game.Do("wait 0.5", "call saudi_child setHasDoneIntro true", "call saudi_child setCanRecord true");
    }

    [Fact]
    public void AFullShotIntoTheTargetScoresThenEverythingReturnsAndBackReportsTheResults()
    {
        Game.Load("football");
        GameObject ball = GameObject.Find("ball"), target = GameObject.Find("target");
        // A 1.5 s hold charges the shot to 100 in both the power text and the slider.
        Game.Do("press 400 240", "wait 1.5");
        Assert.Equal("Power: 100", Game.Get<Text>("power").text);
        Assert.Equal(100f, Game.Get<Slider>("powerSlider").value);
        Game.Do("release", "wait 0.5");
        // Release saves play_percent 25 and moves the camera forward below z 2; shoot stays false
        // until waitToStopTheBall.
        Assert.Equal(25f, PlayerPrefs.GetFloat("play_percent"));
        Assert.True(Camera.main.transform.position.z < 2);
        Assert.False(Anim("player").GetBool("shoot"));
        // Running and standing are sent in order before waitToStopTheBall, which sets shoot and
        // plays the kick clip.
        Game.Do("wait 0.5", "call player playerIsRuning", "wait 0.5", "call player playerIsStanding", "call player waitToStopTheBall");
        Assert.True(Anim("player").GetBool("shoot"));
        AudioSource kick = ball.GetComponent<AudioSource>();
        Assert.True(kick.isPlaying && kick.clip.name == "kick");
        Game.Do("wait 2");
        // Two seconds later the hit scores 3, hides the target, sets shootIsHit and plays the coin
        // and crowd sounds.
        Assert.Equal(3, PlayerPrefs.GetInt("score"));
        Assert.False(target.activeSelf);
        Assert.True(Anim("player").GetBool("shootIsHit"));
        Assert.True(Game.Get<AudioSource>("coinSound").isPlaying && Game.Get<AudioSource>("crowdGoalSound").isPlaying);

        // After five more seconds ball, player and camera are back at their start and the target
        // is shown again.
        Game.Do("wait 5");
        Assert.Equal(Vector3.zero, ball.transform.position);
        Assert.Equal(new Vector3(0, 0, -1.5f), GameObject.Find("player").transform.position);
        Assert.Equal(new Vector3(0, 1.5f, 2), Camera.main.transform.position);
        Assert.True(target.activeSelf);
        Game.Do("call player backIsPressed");
        // Back prints one shot, one success and no misses, then goes to gameChoose.
        Assert.Contains("Analytics: football_result count=1, success=1, wrong=0", Game.Printed);
        Assert.Equal("gameChoose", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AShotBelowTheMinimumStrengthIsDropped()
    {
        Game.Load("football");
        // A 0.3 s hold is below the minimum: nothing is saved, shoot stays false and the power
        // reads 0.
        Game.Do("press 400 240", "wait 0.3", "release", "wait 1.5");
        Assert.False(PlayerPrefs.HasKey("play_percent"));
        Assert.False(Anim("player").GetBool("shoot"));
        Assert.Equal("Power: 0", Game.Get<Text>("power").text);
    }

    [Fact]
    public void MainRoomKeepsTheCurrentClothsModelDressedAndCountsTheVisit()
    {
        // The first load hands the animator the visit count held before it, the next load one
        // more.
        int visits = globalVariablesOb.mainRoomVisits;
        Game.Load("mainRoom");
        PlayerManager manager = Game.Get<PlayerManager>("PlayerManager");
        GameObject child = GameObject.Find("saudi_child");
        // With no cloth saved, the islamic style model is used, the other two fields stay null and
        // material 0 carries the thobe texture.
        Assert.Same(manager.islamicStylePlayer, child);
        Assert.True(manager.casualStylePlayer == null && manager.neatStylePlayer == null);
        Assert.Equal("goods/cloths/thobe", child.GetComponentInChildren<Renderer>().materials[0].GetTexture("_MainTex").name);
        Assert.Equal(visits, child.GetComponent<Animator>().GetInteger("mainRoomVisits"));

        Game.Reset();
        // Saving suit picks the neat style model, whose material at index 3 carries the suit
        // texture.
        PlayerPrefs.SetString("current_cloth", "suit");
        Game.Do("scene mainRoom");
        manager = Game.Get<PlayerManager>("PlayerManager");
        child = GameObject.Find("saudi_child");
        Assert.Same(manager.neatStylePlayer, child);
        Assert.True(manager.casualStylePlayer == null && manager.islamicStylePlayer == null);
        Assert.Equal("goods/cloths/suit", child.GetComponentInChildren<Renderer>().materials[3].GetTexture("_MainTex").name);
        Assert.Equal(visits + 1, child.GetComponent<Animator>().GetInteger("mainRoomVisits"));
    }

    [Fact]
    public void TouchingTheHeadPlaysItsHitAndTheSavedPercentsReachTheAnimator()
    {
        Game.Reset();
        PlayerPrefs.SetFloat("play_percent", 40);
        Game.Do("scene mainRoom", "wait 0.2");
        Animator anim = Anim("saudi_child");
        Assert.Equal(40f, anim.GetFloat("play_percent"));
        Assert.False(anim.GetBool("takeDamage"));
        // A click at 400 420 hits the head: headHit and takeDamage are set, bellyHit is not.
        Game.Do("click 400 420");
        Assert.True(anim.GetBool("headHit") && anim.GetBool("takeDamage"));
        Assert.False(anim.GetBool("bellyHit"));
    }

    [Fact]
    public void AfterTheIntroSpeechIsRecordedThenPlayedBackWhileTheChildTalks()
    {
        Game.Load("mainRoom");
        StartTalking();
        // Level 0.3 for 1 s starts listening; level 0 for 1.5 s stops it, and the child plays the
        // recording at pitch 1.25 while isTalking is set.
        Game.Do("mic 0.3", "wait 1");
        Assert.Contains("start listening", Game.Printed);
        Assert.True(Anim("saudi_child").GetBool("isListening"));
        Game.Do("mic 0", "wait 1.5");
        Assert.Contains("Stopped Listening", Game.Printed);
        AudioSource voice = Game.Get<AudioSource>("saudi_child");
        Assert.True(voice.isPlaying && voice.pitch == 1.25f);
        Assert.True(Anim("saudi_child").GetBool("isTalking"));
        Game.Do("wait 1.5");
        Assert.False(voice.isPlaying || Anim("saudi_child").GetBool("isTalking"));
    }

    [Fact]
    public void SpeechRecordedWhenTheMicrophoneRestartsAfterAMinuteIsPlayedBackFromItsOwnClip()
    {
        Game.Load("mainRoom");
        StartTalking();
        // The 57 s wait puts the speech where the microphone restarts; the clip recorded so far
        // keeps playing, and within 2 s more the source holds another clip.
        Game.Do("wait 57", "mic 0.3", "wait 1");
        AudioSource voice = Game.Get<AudioSource>("saudi_child");
        AudioClip recorded = voice.clip;
        Game.Do("wait 1");
        Assert.Contains("Shoud stop and play and initialize again", Game.Printed);
        Assert.True(voice.isPlaying);
        Assert.Same(recorded, voice.clip);
        Game.Do("wait 2");
        Assert.NotSame(recorded, voice.clip);
    }

    [Fact]
    public void ATooShortSoundIsDroppedAndNotPlayedBack()
    {
        Game.Load("mainRoom");
        StartTalking();
        // A 0.1 s sound is dropped as too short.
        Game.Do("mic 0.3", "wait 0.1", "mic 0", "wait 1");
        Assert.Contains("Too short", Game.Printed);
        Assert.False(Game.Get<AudioSource>("saudi_child").isPlaying || Anim("saudi_child").GetBool("isTalking"));
    }

    [Fact]
    public void TappingTheRadioPlaysItAndTheMicrophoneWaitsUntilItHasEnded()
    {
        Game.Load("mainRoom");
        StartTalking();
        // A level set while the radio plays is ignored; listening begins only between 3.5 and 4.1
        // s later.
        Game.Do("click 100 180", "mic 0.3");
        Assert.True(Game.Get<AudioSource>("radio").isPlaying);
        Game.Do("wait 3.5");
        Assert.DoesNotContain("start listening", Game.Printed);
        Game.Do("wait 0.6");
        Assert.Contains("start listening", Game.Printed);

        Game.Load("mainRoom");
        StartTalking();
        // A second click at 3.3 s keeps the radio playing, so 1 s later nothing listens yet.
        Game.Do("click 100 180", "wait 3.3", "click 100 180", "mic 0.3", "wait 1");
        Assert.True(Game.Get<AudioSource>("radio").isPlaying);
        Assert.DoesNotContain("start listening", Game.Printed);
    }

    [Fact]
    public void ACoinThrowSetsTheAnimationAndSavesItsTime()
    {
        Game.Load("mainRoom");
        // canDoOtherActions 1 shows the coin background and enables its button.
        Game.Do("wait 0.1", "call saudi_child canDoOtherActions 1");
        Assert.True(GameObject.Find("throughCoinBG") != null && Game.Get<Image>("throughCoinButton").enabled);
        Game.Do("call PlayerManager throughCoinNow");
        Assert.True(Anim("saudi_child").GetBool("throughCoin"));
        // The saved throw time must lie within 2 s before the timestamp read afterwards.
        Assert.InRange(PlayerPrefs.GetInt("last_through_coin"), globalVariablesOb.getTimestamp() - 2, globalVariablesOb.getTimestamp());
    }

    [Fact]
    public void ACoinCanBeThrownAgainOnly720MinutesAfterTheLast()
    {
        foreach (int minutesAgo in new[] { 0, 719, 721 })
        {
            Game.Reset();
            // The last throw is set that many minutes back; only 721 exceeds 720, so only then
            // must throughCoin be set.
            PlayerPrefs.SetInt("last_through_coin", globalVariablesOb.getTimestamp() - minutesAgo * 60);
            Game.Do("scene mainRoom", "wait 0.1", "call saudi_child canDoOtherActions 1", "call PlayerManager throughCoinNow");
            Assert.Equal(minutesAgo > 720, Anim("saudi_child").GetBool("throughCoin"));
        }
    }

    [Fact]
    public void ChoosingAPrayerThenNextWhileTheChildWaitsAndADonePrayerAddToTheScore()
    {
        Game.Load("prayer");
        Assert.Equal(new Vector3(0, 3, -5), Camera.main.transform.position);
        GameObject choose = Game.Get<prayer>("saudi_child").prayerChooseCanvas;
        // Fajr gives prayer type 0, two rukou and a loud recitation, closes the choice canvas and
        // prints the pick.
        Game.Do("call saudi_child startFajrPrayer");
        Animator anim = Anim("saudi_child");
        Assert.Equal(0, anim.values["choosenPrayerType"]);
        Assert.Equal(2, anim.GetInteger("totalRukouCount"));
        Assert.True(anim.GetBool("isLoud"));
        Assert.False(choose.activeSelf);
        Assert.Contains("Analytics: chosen_prayer prayer=fajr", Game.Printed);

        // Without hasDoneIntro and waitingForNextClick, Next saves no score; with both it saves 1
        // and moves the camera towards z -10, reached within 2 s.
        Game.Do("call saudi_child clickedOnNext");
        Assert.False(PlayerPrefs.HasKey("score"));
        Game.Do("anim saudi_child hasDoneIntro true", "anim saudi_child waitingForNextClick true", "wait 0.1", "call saudi_child clickedOnNext");
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Vector3 camera = Camera.main.transform.position;
        Assert.True(camera.z < -5 && camera.z > -10);
        Game.Do("wait 2");
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
        // A done prayer with 2 adds 20, so the score goes from 1 to 21.
        Game.Do("call saudi_child hasDonePrayer 2");
        Assert.Equal(21, PlayerPrefs.GetInt("score"));
    }

    [Fact]
    public void MusicSwitchedOffInOneSceneStaysOffInTheMainRoom()
    {
        Game.Load("balloons");
        // Music switched off in balloons leaves the main room's first music source inactive;
        // switching on again reactivates it.
        Game.Do("call balloons switchMusic", "scene mainRoom");
        Assert.False(AudioManager.MusicSources[0].gameObject.activeSelf);
        Game.Do("scene balloons", "call balloons switchMusic", "scene mainRoom");
        Assert.True(AudioManager.MusicSources[0].gameObject.activeSelf);
    }

    [Fact]
    public void MainRoomUiHelpersFpsRateButtonMessageCanvasTimersAndFrameRate()
    {
        Game.Reset();
        // The rate is cleared to 0 so that 30 afterwards shows the main room set it.
        Application.targetFrameRate = 0;
        Game.Do("scene mainRoom");
        int loaded = globalVariablesOb.getTimestamp();
        // Real time must pass too because the timestamp is compared with DateTime.UtcNow.
        System.Threading.Thread.Sleep(1100);
        Game.Do("wait 1.1");
        Assert.Matches(@"^\d+ FPS$", Game.Get<Text>("fps").text);
        Assert.Same(Camera.main, Game.Get<Canvas>("Canvas").worldCamera);
        Assert.InRange(Anim("saudi_child").GetFloat("lastTransitionSince"), 1f, 1.2f);
        // now counts seconds from the Unix epoch moved eight hours later; the lower bound also
        // needs a second more than at load.
        int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        Assert.InRange(globalVariablesOb.getTimestamp(), Math.Max(loaded + 1, now - 1), now);
        Assert.Equal(30, Application.targetFrameRate);

        Image rate = Game.Get<Image>("rateButton");
        Game.Do("call rateButton changeSpriteToAlternative");
        Assert.Equal("ratePressed", rate.sprite.name);
        Game.Do("call rateButton changeSpriteBackToOriginal");
        Assert.Equal("rate", rate.sprite.name);
        // OpenURL prints the store-scheme link at once and the https link 1.1 s later; a second
        // call followed by OnApplicationPause prints no https link, so the split gives two pieces.
        Game.Do("call rateButton OpenURL");
        Assert.Contains("OpenURL: itms-apps://itunes.apple.com/app/id1234567890", Game.Printed);
        Assert.DoesNotContain("OpenURL: https", Game.Printed);
        Game.Do("wait 1.1");
        Assert.Contains("OpenURL: https://itunes.apple.com/app/id1234567890", Game.Printed);
        Game.Do("call rateButton OpenURL", "call rateButton OnApplicationPause", "wait 1.1");
        Assert.Equal(2, Game.Printed.Split("OpenURL: https").Length);
        Game.Do("call message closeMe");
        Assert.Null(GameObject.Find("message"));

        Game.Reset();
        // With rated saved, the button shows rateDisabled and pressing keeps it.
        PlayerPrefs.SetInt("rated", 1);
        Game.Do("scene mainRoom", "wait 0.1");
        Assert.Equal("rateDisabled", Game.Get<Image>("rateButton").sprite.name);
        Game.Do("call rateButton changeSpriteToAlternative");
        Assert.Equal("rateDisabled", Game.Get<Image>("rateButton").sprite.name);
    }

    [Fact]
    public void PrayerNextSpriteAndFootballTargetPostAndBooHelpers()
    {
        Game.Load("prayer");
        Game.Do("wait 0.1");
        Image next = Game.Get<Image>("nextButton");
        // Next stays disabled, even when pressed, until waitingForNextClick is set.
        Assert.Equal("nextDisabled", next.sprite.name);
        Game.Do("call nextButton changeSpriteToAlternative");
        Assert.Equal("nextDisabled", next.sprite.name);
        Game.Do("anim saudi_child waitingForNextClick true", "wait 0.1");
        Assert.Equal("next", next.sprite.name);
        Game.Do("call nextButton changeSpriteToAlternative");
        Assert.Equal("nextPressed", next.sprite.name);

        Game.Load("football");
        Transform target = GameObject.Find("target").transform;
        Game.Do("wait 0.1");
        // The target's rotation changes on its own between 0.1 and 0.6 s.
        Quaternion turned = target.rotation;
        Game.Do("wait 0.5");
        Assert.NotEqual(turned, target.rotation);
        // A shot at 550 282 sounds the crossbar between 3.6 and 4 s after the shot sequence.
        Shoot("550 282");
        Game.Do("wait 3.6");
        Assert.False(Game.Get<AudioSource>("crossbar").isPlaying);
        Game.Do("wait 0.4");
        Assert.True(Game.Get<AudioSource>("crossbar").isPlaying);

        Game.Load("football");
        // A shot at 520 360 plays the boo between 4.4 and 5 s later, without the crossbar.
        Shoot("520 360");
        Game.Do("wait 4.4");
        Assert.False(Game.Get<AudioSource>("booTrigger").isPlaying);
        Game.Do("wait 0.6");
        Assert.True(Game.Get<AudioSource>("booTrigger").isPlaying);
        Assert.False(Game.Get<AudioSource>("crossbar").isPlaying);
    }
}

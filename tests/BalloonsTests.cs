/*
 * Drives the balloons game through Game's text commands and checks the singleton balloons
 * instance, its pools, UI, sounds and saved prefs after each step. Launch takes a balloon from the
 * game's pool and sends it from the top of a lane. WaitFor polls the active pool until a balloon
 * inside the visible band matches. Click, or press, move and release commands, then hit that
 * balloon where it is at that moment. Each test first calls Game.Load or Game.Reset, which clear
 * saved prefs, ready ads and printed output and seed Random with 1.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class BalloonsTests
{
    static balloons Game_ { get { return balloons.Instance; } }

    static balloon[] InPlay(UnityScript.Lang.Array list)
    {
        // Only active balloons with y strictly between 60 and 500 count, so a pooled balloon still
        // below or already above that band is never returned or clicked.
        return list.Cast<balloon>().Where(b => b.gameObject.activeSelf && b.transform.position.y > 60 && b.transform.position.y < 500).ToArray();
    }

    // Waits until a balloon that matches is on screen, and returns it.
    static balloon WaitFor(Func<balloon, bool> match, bool feature = false)
    {
        // 300 polls with 0.2 s waits give a matching balloon up to 60 s of game time before the
        // test fails.
        for (int i = 0; i < 300; i++)
        {
            balloon found = InPlay(feature ? Game_.FeatureBalloonsList : Game_.balloonsList).FirstOrDefault(match);
            if (found != null) return found;
            Game.Do("wait 0.2");
        }
        throw new Exception("no such balloon came");
    }

    // Sends up one more balloon of that colour, as a pattern item does.
    static balloon Launch(string color, float speed, balloonPosition lane)
    {
        // A current-colour balloon is safe and may not pass above, while any other colour may;
        // that is why only the current colour counts as an error when it leaves the top.
        bool current = color == Game_.getCurrentColorName();
        balloon b = Game_.getBalloon().setColor(color).setIsSafe(current).setCanPassAbove(!current);
        // A speed of 0 falls back to 100, the slow rise the drag test needs to keep three balloons
        // in view together.
        b.setSpeed(speed == 0 ? 100 : speed);
        b.initialize();
        b.setPosition(lane, balloonVerticalPosition.top);
        return b;
    }

    /// <summary>
    /// The position is read at click time because balloons keep moving.
    /// </summary>
    static void Click(balloon b) { Game.Do("click " + b.transform.position.x + " " + b.transform.position.y); }

    // Clicks that many balloons of another colour, each fast in the first lane, before any pattern's balloon can reach the top.
    static void MakeErrors(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Speed 1000 plus a 0.4 s wait brings each wrong balloon into view quickly; four calls
            // take about 1.6 s of game time.
            balloon wrong = Launch(Game_.getRandomColorNameButCurrent(), 1000, balloonPosition.Lane1);
            Game.Do("wait 0.4");
            Click(wrong);
        }
    }

    [Fact]
    public void ColorGameStartsWithPoolsCloudsSkyRecordAndACurrentColor()
    {
        Game.Reset();
        // The record is saved before the scene loads, so the scene must read it at start and show
        // "7".
        PlayerPrefs.SetInt("balloons_best_record", 7);
        Game.Do("scene balloons", "wait 0.9");
        Assert.Equal("7", Game_.bestRecordUI.text);
        // Pools are filled from the start: at least 20 balloons, 5 burst sprites and 10 bonus
        // texts.
        Assert.True(Game_.balloonsList.length >= 20 && Game_.BombedBalloonsList.length >= 5 && Game_.bonusTextsList.length >= 10);
        Assert.Equal(Game_.getCurrentColor().getColor(), Game_.currentColorUI.color);
        Assert.Equal("Balloons/Audio/" + Game_.getCurrentColorName(), Game_.colorNameAudio.clip.name);
        Assert.True(Game_.colorNameAudio.isPlaying);
        balloonsCloud cloud = balloonsUIClouds.Instance.clouds.First(c => c.gameObject.activeSelf);
        float cloudX = cloud.transform.position.x;
        Color sky = balloonsSkyColor.Instance.skyColorObject.color;
        // Any balloon in view serves; one second later it must have risen, the first active cloud
        // must have moved right and the sky colour must have changed.
        balloon rising = WaitFor(b => true);
        float y = rising.transform.position.y;
        Game.Do("wait 1");
        Assert.True(rising.transform.position.y > y);
        Assert.True(cloud.transform.position.x > cloudX);
        Assert.NotEqual(sky, balloonsSkyColor.Instance.skyColorObject.color);
        // Each active balloon sits on one of five lanes, 80 to 720 in steps of 160.
        float[] lanes = { 80, 240, 400, 560, 720 };
        Assert.All(Game_.balloonsList.Cast<balloon>().Where(b => b.gameObject.activeSelf), b => Assert.Contains(b.transform.position.x, lanes));
    }

    [Fact]
    public void ClickingTheCurrentColorScoresAndAnotherColorIsAnError()
    {
        Game.Load("balloons");
        balloon right = WaitFor(b => b.isSafe);
        Color color = right.balloonStyleObject.color;
        Click(right);
        Assert.Equal(1, Game_.score);
        Assert.Equal("1", Game_.scoreUI.text);
        Assert.Contains(Game_.popSoundSources, s => s.isPlaying && s.clip.name == "pop");
        // Single demands exactly one active burst sprite, in the popped balloon's colour, and it
        // is put back within 0.2 s.
        bombedBalloon bombed = Game_.BombedBalloonsList.Cast<bombedBalloon>().Single(b => b.gameObject.activeSelf);
        Assert.Equal(color, bombed.balloonStyleObject.color);
        Game.Do("wait 0.2");
        Assert.False(bombed.gameObject.activeSelf);

        int errors = Game_.errors;
        // A wrong click adds one error but keeps the score, and the errors sprite shown is the one
        // named for the count, e.g. errors_1.
        MakeErrors(1);
        Assert.Equal(errors + 1, Game_.errors);
        Assert.Equal(1, Game_.score);
        Assert.Equal("errors_" + Game_.errors, ((balloons_colorMode)Game_.gameModeScript).errorsSprite.sprite.name);
    }

    [Fact]
    public void OnlyACurrentColorBalloonLeavingTheTopIsAnError()
    {
        Game.Load("balloons");
        Game.Do("wait 0.1");
        balloon other = Launch(Game_.getRandomColorNameButCurrent(), 900, balloonPosition.Lane1);
        Game.Do("wait 1");
        Assert.False(other.gameObject.activeSelf);
        Assert.Equal(0, Game_.errors);
        balloon current = Launch(Game_.getCurrentColorName(), 900, balloonPosition.Lane5);
        Game.Do("wait 1");
        Assert.False(current.gameObject.activeSelf);
        Assert.Equal(1, Game_.errors);
    }

    [Fact]
    public void DraggingAcrossThreeCurrentColorBalloonsGivesTheBonusItShows()
    {
        Game.Load("balloons");
        Game.Do("wait 0.1");
        balloon first = Launch(Game_.getCurrentColorName(), 0, balloonPosition.Lane1);
        balloon second = Launch(Game_.getCurrentColorName(), 0, balloonPosition.Lane2);
        balloon third = Launch(Game_.getCurrentColorName(), 0, balloonPosition.Lane3);
        Game.Do("wait 2.5");
        Game.Do("press " + first.transform.position.x + " " + first.transform.position.y);
        Game.Do("move " + second.transform.position.x + " " + second.transform.position.y);
        Game.Do("move " + third.transform.position.x + " " + third.transform.position.y, "release");
        Assert.Equal(3 + 9, Game_.score);
        balloonBonus bonus = Game_.bonusTextsList.Cast<balloonBonus>().Single(b => b.gameObject.activeSelf);
        Assert.Equal("+9", bonus.text.text);
        Assert.Equal(Game_.getCurrentColor().getColor(), bonus.text.color);
    }

    [Fact]
    public void GameOverSavesTheNewRecordAndEveryOtherGameShowsAnAd()
    {
        Game.Load("balloons");
        Game.Do("wait 0.1");
        // Game.Reset leaves no ad ready, so four wrong clicks after one right one end the game and
        // show the record canvas with 1.
        balloon right = Launch(Game_.getCurrentColorName(), 1000, balloonPosition.Lane1);
        Game.Do("wait 0.4");
        Click(right);
        MakeErrors(4);
        Assert.True(Game_.NewRecordCanvas.activeSelf);
        Assert.Equal("1", Game_.NewRecordCanvas.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("balloons_best_record"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("play_percent"));
        Assert.Contains("Analytics: balloons score=1, errors=4", Game.Printed);
        // The ads counter starts at 0 from Game.Reset: the first game shows no interstitial within
        // 2 s and the second does.
        Game.Do("wait 2");
        Assert.DoesNotContain("interstitial shown", Game.Printed);

        // The restart keeps the saved record, so bestRecordUI reads 1, and a second game scoring 0
        // gets the game-over canvas instead.
        Game.Do("call balloons restart");
        Assert.Equal("1", Game_.bestRecordUI.text);
        MakeErrors(4);
        Assert.True(Game_.gameOverCanvas.activeSelf);
        Assert.False(Game_.NewRecordCanvas.activeSelf);
        Assert.Equal("0", Game_.gameOverCanvas.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Game.Do("wait 2");
        Assert.Contains("interstitial shown", Game.Printed);
    }

    [Fact]
    public void ARewardedVideoGivesTheLifeBackAndDecliningEndsTheGame()
    {
        Game.Load("balloons");
        // With an ad ready, the fourth error pauses the game and opens the extra-life canvas
        // instead of ending it.
        Game.Do("ads ready", "wait 0.1");
        MakeErrors(4);
        Assert.True(Game_.ExtraLifeCanvas.activeSelf);
        Assert.True(Game_.isPaused);
        Assert.False(Game_.isEnded);
        Game.Do("call ExtraLifeCanvas watchVideo");
        Assert.False(Game_.ExtraLifeCanvas.activeSelf);
        // The video leaves errors at maxAllowedErrors, so one more error starts the second round,
        // where declining ends the game.
        Assert.Equal(Game_.maxAllowedErrors, Game_.errors);
        Assert.False(Game_.isPaused);

        Game.Do("ads ready", "wait 0.1");
        MakeErrors(1);
        Game.Do("call ExtraLifeCanvas noThanks");
        Assert.True(Game_.isEnded);
        Assert.True(Game_.gameOverCanvas.activeSelf);
    }

    static void PopFeature(balloonsFeaturesTypes type)
    {
        // Feature balloons come from their own pool; this one rises at 300 from lane 3 with no
        // delay and must be gone once pressed.
        balloon f = Game_.getFeatureBalloon().setIsFeature(true).setCanPassAbove(true);
        f.setSpeed(300);
        f.setDelay(0);
        f.initialize();
        f.GetComponent<featureBalloon>().setType(type);
        f.setPosition(balloonPosition.Lane3, balloonVerticalPosition.top);
        Game.Do("wait 0.5");
        Game.Do("press " + f.transform.position.x + " " + f.transform.position.y, "release");
        Assert.False(f.gameObject.activeSelf);
    }

    [Fact]
    public void FeatureBalloonsSlowTheGameTurnBalloonsToTheCurrentColorOrTakeAnErrorBack()
    {
        Game.Load("balloons");
        Game.Do("wait 1");
        float speed = Game_.gameSpeed;
        PopFeature(balloonsFeaturesTypes.time_down);
        // time_down sets speed to 0.88 of its value, allowing 0.01 below and 1.01 above; e.g. 100
        // must end between 87.99 and 89.01.
        Assert.InRange(Game_.gameSpeed, speed * 0.88f - 0.01f, speed * 0.88f + 1.01f);
        Assert.Equal(0, Game_.activeFeatures.length);

        // A non-current balloon is launched first so the colour change has something to convert.
        Launch(Game_.getRandomColorNameButCurrent(), 100, balloonPosition.Lane1);
        speed = Game_.gameSpeed;
        PopFeature(balloonsFeaturesTypes.all_current_color);
        // all_current_color doubles speed, e.g. 100 gives 199.99 to 202.01, and turns every active
        // balloon safe and current-coloured.
        Assert.InRange(Game_.gameSpeed, speed * 2 - 0.01f, speed * 2 + 2.01f);
        Assert.All(Game_.balloonsList.Cast<balloon>().Where(b => b.gameObject.activeSelf), b => Assert.True(b.isSafe && b.colorName == Game_.getCurrentColorName()));
        // The effect is expected to be over within four more patterns.
        int patterns = Game_.patternsCount;
        while (Game_.patternsCount < patterns + 4) Game.Do("wait 0.5");
        Assert.Equal(0, Game_.activeFeatures.length);

        // The error from an unsafe click is taken back by balloons_health; taken_features has
        // counted all three pops.
        Click(WaitFor(b => !b.isSafe));
        Assert.Equal(1, Game_.errors);
        PopFeature(balloonsFeaturesTypes.balloons_health);
        Assert.Equal(0, Game_.errors);
        Assert.Equal(3, Game_.taken_features);
    }

    [Fact]
    public void PauseResumeBackRestartAndMusic()
    {
        Game.Load("balloons");
        Click(WaitFor(b => b.isSafe));
        balloon rising = WaitFor(b => true);
        Game.Do("call Buttons pause");
        // y is read after pausing, so an unchanged value one second later shows the pause freezes
        // balloons.
        float y = rising.transform.position.y;
        Game.Do("wait 1");
        Assert.True(Game_.isPaused && GameObject.Find("PauseMenu") != null);
        Assert.Equal(y, rising.transform.position.y);
        Game.Do("call Buttons resume", "wait 1");
        Assert.False(Game_.isPaused || GameObject.Find("PauseMenu") != null);
        Assert.True(rising.transform.position.y > y && Game_.backgroundMusic.isPlaying);

        // Back ends the game with neither result canvas, yet the score of 1 is still saved as the
        // record and shown after restart.
        Game.Do("call balloons onBackPressed");
        Assert.True(Game_.isEnded);
        Assert.False(Game_.NewRecordCanvas.activeSelf || Game_.gameOverCanvas.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("balloons_best_record"));
        Game.Do("call balloons restart", "wait 0.5");
        Assert.False(Game_.isEnded || Game_.isPaused);
        Assert.Equal(0, Game_.score);
        Assert.Equal("1", Game_.bestRecordUI.text);

        // switchMusic flips both the saved music pref and the static withMusic flag; a second call
        // turns both on again.
        Game.Do("call balloons switchMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(playerPrefs.isWithMusic() || balloons.withMusic);
        Game.Do("call balloons switchMusic");
        Assert.True(playerPrefs.isWithMusic() && balloons.withMusic);
    }

    [Fact]
    public void MathGameShowsAnEquationAndItsAnswersAndKeepsItsOwnRecord()
    {
        Game.Load("math");
        balloon right = WaitFor(b => b.isSafe);
        string answer = mathPatterns.lastMathEquation.getAnswer().ToString();
        // The static lastMathEquation must match both the shown equation text and the safe
        // balloon's label.
        Assert.Equal(mathPatterns.lastMathEquation.getEquationText(), Game_.textGameObject.text);
        Assert.Equal(answer, right.balloonTextObject.text);
        // Other active balloons must carry wrong labels that exclude the answer and all differ.
        string[] wrong = Game_.balloonsList.Cast<balloon>().Where(b => b.gameObject.activeSelf && !b.isSafe).Select(b => b.balloonTextObject.text).ToArray();
        Assert.NotEmpty(wrong);
        Assert.DoesNotContain(answer, wrong);
        Assert.Equal(wrong.Length, wrong.Distinct().Count());
        Click(right);
        Assert.Equal(1, Game_.score);
        Click(WaitFor(b => !b.isSafe));
        Assert.Equal(1, Game_.errors);
        Assert.True(((balloons_mathMode)Game_.gameModeScript).errorsSprite[0].gameObject.activeSelf);
        while (!Game_.isEnded) Game.Do("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("math_best_record"));
        Assert.False(PlayerPrefs.HasKey("balloons_best_record"));
        Assert.Contains("Analytics: math score=1", Game.Printed);
    }

    [Fact]
    public void MathAnswersGoOnAnyBalloonAndLaterMultiplicationsUseBothFactorRanges()
    {
        Game.Load("math");
        // Over 100 draws at count 10, at least one pattern's last item must be the current-colour
        // answer.
        Assert.Contains(Enumerable.Range(0, 100).Select(i => mathPatterns.getPattern(10)), p => p.items[p.items.Count - 1].isCurrentColor);
        foreach (int count in new[] { 60, 80, 150 })
        {
            // For counts 60, 80 and 150, 300 draws must include multiplications, none with a
            // second factor of 1 or less.
            mathEquation[] products = Enumerable.Range(0, 300).Select(i => mathPatterns.getBestMathEquation(count)).Where(e => e.type == mathEquationType.multiplication).ToArray();
            Assert.NotEmpty(products);
            Assert.All(products, e => Assert.True(e.param2 > 1));
        }
    }

    [Fact]
    public void PatternsAreChosenWithinTheirMinAndMaxUnlessTheTrialsRunOut()
    {
        Game.Reset();
        balloonsPatterns.fillPatterns();
        balloonsPatterns.sortKeysOfHashtable();
        int outside = 0;
        for (int count = 0; count < 80; count++)
        {
            balloonPattern pattern = balloonsPatterns.getPattern(count);
            // A max of 0 means no upper limit; e.g. a pattern with min 5 drawn at count 3 is
            // outside.
            if (pattern.min > count || (pattern.max > 0 && count > pattern.max)) outside++;
        }
        // Each out-of-range pick needs a printed trials exceeded line, and fewer than 8 of 80
        // counts may be outside.
        Assert.True(outside <= System.Text.RegularExpressions.Regex.Matches(Game.Printed, "trials exceeded").Count);
        Assert.True(outside < 8);
    }

    [Theory]
    [InlineData(mathEquationType.sum, 7, 5, 12, "7 + 5")]
    [InlineData(mathEquationType.minus, 3, 9, 6, "9 - 3")]
    [InlineData(mathEquationType.multiplication, 4, 6, 24, "4 * 6")]
    public void EquationsGiveTheirAnswerAndDistinctWrongOnes(mathEquationType type, int a, int b, int answer, string text)
    {
        // The minus case puts param2 first: 9 - 3 = 6.
        var equation = new mathEquation { type = type, param1 = a, param2 = b };
        Assert.Equal(answer, equation.getAnswer());
        Assert.Equal(text, equation.getEquationText());
        for (int i = 0; i < 50; i++)
        {
            // Each of the 50 rounds needs four distinct wrong answers without the right one.
            var wrong = equation.getWrongAnswers(4);
            Assert.Equal(4, wrong.Distinct().Count());
            Assert.DoesNotContain(answer, wrong);
        }
    }
}

/*
 * Runs a color-matching balloon-popping game as a scene-wide singleton. It keeps reusable pools of
 * balloons, feature balloons, bombed balloons and bonus texts, tracks the target color, score and
 * error count, and turns pointer and touch input into hits. Start defines the colors, fills the
 * game mode's patterns, builds the pools, then calls restart, which resets state, hides every
 * balloon and starts the game mode's spawning coroutine once. Hits gathered during a drag become
 * chain bonuses. Errors flow through updatedErrorsCount to either the extra-life panel or endGame.
 * Other scripts reach the shared state through the static Instance, balloonsColors and
 * colorsNames.
 */
using System.Collections.Generic;

using UnityEngine.Advertisements;

[System.Serializable]
public class balloons : UnityEngine.MonoBehaviour
{
    public balloons_mode gameModeScript;
    /// <summary>
    /// Set after the first pool coroutine starts, so later restarts reuse the running coroutine
    /// instead of starting a second one.
    /// </summary>
    private bool hasPooledBefore = false;

    public UnityEngine.AnimationClip MoveClip;
    public UnityEngine.AnimationClip FlashClip;
    
    [System.NonSerialized]
    public static System.Collections.Generic.Dictionary<string, balloonColor> balloonsColors;

    /// <summary>
    /// Object pools. An entry whose GameObject is inactive is free, and an active one is in use.
    /// Pools only grow and are never shrunk.
    /// </summary>
    public UnityScript.Lang.Array balloonsList = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array BombedBalloonsList = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array bonusTextsList = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array FeatureBalloonsList = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array activeFeatures = new UnityScript.Lang.Array();

    public UnityEngine.GameObject[] balloonsPrefabs;
    public UnityEngine.AudioSource colorNameAudio;

    public UnityEngine.UI.Text textGameObject;
    public playerPrefs playerPrefs;
    public UnityEngine.GameObject[] bombedBalloonsPrefabs;
    public UnityEngine.GameObject[] featureBalloonsPrefabs;

    private int initialBalloonsCount = 20;

    private UnityEngine.GameObject BalloonsCanvas;
    private UnityEngine.GameObject BombedBalloonsCanvas;

    public int maxAllowedErrors = 3;
    public float initialGameSpeed = 60;
    public float gameSpeed;

    public balloonBonus bonusTextPrefab;

    public int patternsCount;

    public int score;
    public int errors;
    /// <summary>
    /// -1 means no error has happened since initGame. From 0 upward, Update adds unpaused frame
    /// time to it.
    /// </summary>
    public float lastErrorSince = -1;
   
    public int balloonsCount;

    [System.NonSerialized]
    public static balloons Instance;
    [System.NonSerialized]
    private static System.Collections.Generic.List<string> colorsNames;

    private string currentColor = "red";

    public int draggingFrames;
    public float draggingTime;
    /// <summary>
    /// Anchored positions of the safe, non-feature balloons hit in the current scoring window of a
    /// drag. resetHitsInCurrentDragging turns these into a bonus.
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Vector2> hitsInCurrentDagging = new System.Collections.Generic.List<UnityEngine.Vector2>();

    public float dangerBalloonBombAreaDistance = 55;

    public float lastPoolSince;
    public UnityEngine.ParticleSystem particles;
    private UnityEngine.RectTransform particlesCanvasRectTransform;
    public UnityEngine.AudioSource[] popSoundSources;

    public UnityEngine.UI.Text scoreUI;
    public UnityEngine.UI.Text bestRecordUI;
    public UnityEngine.UI.Image currentColorUI;

    public int changeColorInterval = 6;

    public UnityEngine.GameObject gameOverCanvas;
    public UnityEngine.GameObject NewRecordCanvas;
    public UnityEngine.GameObject ExtraLifeCanvas;

    public bool isPaused;
    public bool isEnded;
    public int shown_features;
    public int taken_features;
    public int bestRecord;

    public UnityEngine.AudioClip[] PopSounds;
    public UnityEngine.AudioClip[] FeatureSounds;
    public UnityEngine.AudioClip[] wrongBalloonSounds;
    public UnityEngine.AudioClip[] BonusSounds;

    public balloonColor currentColorInCurrentDagging;

    public UnityEngine.AudioSource backgroundMusic;
    public UnityEngine.AudioClip winAudioClip;
    public UnityEngine.AudioClip loseAudioClip;
    public UnityEngine.AudioSource balloonBlowSound;

    public void Awake()
    {
        // Assigned in Awake so components that read balloons.Instance from their own Start find it
        // already set.
        Instance = this;
        UnityEngine.ParticleSystem.EmissionModule emission = particles.emission;
        // Emission stays off until a press has lasted a few frames, so single taps leave no trail.
        emission.enabled = false;

        withMusic = playerPrefs.isWithMusic();
    }

    public void Start()
    {        
        // Colors must exist before restart, because color lookups and setRandomCurrentColor index
        // balloonsColors.
        defineColors();
        gameModeScript.fillPatterns();
        
        bestRecord = gameModeScript.getBestRecord();
        // Both canvases are looked up by name before the pools are built, because every pooled
        // object is parented under one of them.
        BalloonsCanvas = UnityEngine.GameObject.Find("BalloonsCanvas");
        BombedBalloonsCanvas = UnityEngine.GameObject.Find("BombedBalloonsCanvas");
        
        initializeFeatureBalloons(2);
        initializeBalloons(initialBalloonsCount);
        initializeBumbedBalloons(5);
        initializeBonusTexts(10);
        
        balloonsUIClouds.Instance.showClouds(4);

        particlesCanvasRectTransform = this.particles.transform.parent.GetComponent<UnityEngine.RectTransform>();
        
        restart();
    }

    public void poolSomeThing()
    {
        // Guards against starting the game mode's pool coroutine again on every restart.
        if (!hasPooledBefore)
        {
            StartCoroutine(gameModeScript.pool());
            hasPooledBefore = true;
        }
    }


    /// <summary>
    /// Resets every per-round counter and hides all result panels. It does not touch the pools;
    /// restart hides active balloons separately.
    /// </summary>
    public void initGame()
    {
        isEnded = false;

        lastPoolSince = 0;
        gameSpeed = initialGameSpeed;

        ExtraLifeCanvas.SetActive(false);
        gameOverCanvas.SetActive(false);
        NewRecordCanvas.SetActive(false);

        balloonsCount = 0;
        score = 0;
        errors = 0;
        lastErrorSince = -1;
        patternsCount = 0;

        shown_features = 0;
        taken_features = 0;

        showBestRecordInUI();
        showScoreInUI();
        updateErrorsSpriteUI();

        if (!backgroundMusic.isPlaying) backgroundMusic.Play();
        
        balloonsPatterns.sortKeysOfHashtable();
        this.balloonBlowSound.Play();

        AdMobAdsManager.requestAdsIfNeeded();
    }

    public void setRandomCurrentColor(System.Collections.Generic.List<string> hiddenColors)
    {
        // Needs a non-empty list. Random.Range(0, 0) returns 0, and indexing an empty list throws.
        currentColor = hiddenColors[UnityEngine.Random.Range(0, hiddenColors.Count)];
        currentColorUI.color = balloonsColors[currentColor].getColor();
        currentColorUI.GetComponent<UnityEngine.Animation>().Play();
        colorNameAudio.clip = balloonsColors[currentColor].getAudio();
        colorNameAudio.Play();
    }
    
    public void pause()
    {
        isPaused = true;
        backgroundMusic.Pause();
    }

    public void resume()
    {
        isPaused = false;
        backgroundMusic.Play();
    }

    public void showBestRecordInUI()
    {
        this.bestRecordUI.text = System.Convert.ToString(bestRecord);
    }

    public void showScoreInUI()
    {
        this.scoreUI.text = System.Convert.ToString(score);
    }

    public void initializeBalloons(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each new balloon takes a random prefab, so the pool mixes the prefab variants.
            UnityEngine.GameObject BalloonPrefab = this.balloonsPrefabs[UnityEngine.Random.Range(0, balloonsPrefabs.Length)];
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(BalloonPrefab);
            go.transform.SetParent(BalloonsCanvas.transform);
            this.balloonsList.Push(go.GetComponent<balloon>());
        }
    }

    public void initializeFeatureBalloons(int count)
    {
        for (int i = 0; i < count; i++)
        {
            UnityEngine.GameObject BalloonPrefab = this.featureBalloonsPrefabs[UnityEngine.Random.Range(0, featureBalloonsPrefabs.Length)];
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(BalloonPrefab);
            go.transform.SetParent(BalloonsCanvas.transform);
            this.FeatureBalloonsList.Push(go.GetComponent<balloon>());
        }
    }

    public void initializeBonusTexts(int count)
    {
        for (int i = 0; i < count; i++)
        {
            balloonBonus go = UnityEngine.Object.Instantiate(this.bonusTextPrefab);
            go.transform.SetParent(BombedBalloonsCanvas.transform);
            this.bonusTextsList.Push(go.GetComponent<balloonBonus>());
        }
    }

    public void initializeBumbedBalloons(int count)
    {
        for (int i = 0; i < count; i++)
        {
            UnityEngine.GameObject BalloonPrefab = this.bombedBalloonsPrefabs[UnityEngine.Random.Range(0, bombedBalloonsPrefabs.Length)];
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(BalloonPrefab);
            go.transform.SetParent(BombedBalloonsCanvas.transform);
            this.BombedBalloonsList.Push(go.GetComponent<bombedBalloon>());
        }
    }

    /// <summary>
    /// Returns the first inactive pooled text. When none is free, it adds two more and returns the
    /// last one created. The returned object stays inactive until shown, so two calls without
    /// showing in between return the same object.
    /// </summary>
    public balloonBonus getBonusText()
    {

        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(bonusTextsList);

        while (enumerator.MoveNext())
        {
            var balloonScript = ((balloonBonus)Boo.Lang.Runtime.RuntimeServices.Coerce(enumerator.Current, typeof(balloonBonus)));
            if (!balloonScript.gameObject.active)
            {
                return balloonScript;
            }

        }
        // The newest entry is at the end because Push appends.
        this.initializeBonusTexts(2);
        return ((balloonBonus)Boo.Lang.Runtime.RuntimeServices.Coerce(this.bonusTextsList[bonusTextsList.length - 1], typeof(balloonBonus)));
    }

    public bombedBalloon getBombedBalloon()
    {
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(BombedBalloonsList);
        while (enumerator.MoveNext())
        {
            var balloonScript = ((bombedBalloon)Boo.Lang.Runtime.RuntimeServices.Coerce(enumerator.Current, typeof(bombedBalloon)));

            if (!balloonScript.gameObject.active)
            {
                return balloonScript;
            }
        }
        // When all bombed balloons are busy, the pool grows by five and the last new one is
        // returned.
        this.initializeBumbedBalloons(5);
        return (bombedBalloon)(BombedBalloonsList[BombedBalloonsList.length - 1]);

    }

    public balloon getBalloon()
    {
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsList);
        while (enumerator.MoveNext())
        {
            var balloonScript = 
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                    enumerator.Current, typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                return balloonScript;
            }
        }
        this.initializeBalloons(5);
        return (balloon)(balloonsList[balloonsList.length - 1]);

    }

    public balloon getFeatureBalloon()
    {
        // Counted before the pool search, so every request counts as shown, whether or not the
        // balloon is then displayed.
        shown_features++;
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(FeatureBalloonsList);
        while (enumerator.MoveNext())
        {
            var balloonScript =
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                    enumerator.Current, typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                return balloonScript;
            }
        }
        this.initializeFeatureBalloons(2);
        return (balloon)(FeatureBalloonsList[FeatureBalloonsList.length - 1]);

    }

    /// <summary>
    /// Counts active balloons whose isSafe flag is set. The color itself is not compared here.
    /// </summary>
    public int getCurrentColorBalloonsInPlay()
    {
        int count = 0;

        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsList);
        while (enumerator.MoveNext())
        {
            var balloonScript = 
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                        enumerator.Current, typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                continue;
            }

            if (!balloonScript.isSafe)
            {
                continue;
            }

            count += 1;
        }
        

        return count;
    }

    public int balloonsCountHoldingThisText(string val)
    {
        int count = 0;

        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsList);
        while (enumerator.MoveNext())
        {
            var balloonScript = 
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                        enumerator.Current, 
                        typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                continue;
            }

            if (balloonScript.balloonTextObject==null)
            {
                continue;
            }

            if (balloonScript.balloonTextObject.text == val)
                count++;
        }
        

        return count;
    }

    /// <summary>
    /// Builds the colors that could become the new target. It starts with every name except the
    /// current one, then removes each color seen on an active balloon. Example with 9 colors and
    /// red current: 8 candidates; active balloons green, blue, green leave 6. The result is empty
    /// when every other color is on screen.
    /// </summary>
    public System.Collections.Generic.List<string> getHiddenColors()
    {
        System.Collections.Generic.List<string> hiddenColors = new System.Collections.Generic.List<string>();
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(colorsNames);
        
        while (enumerator.MoveNext())
        {
            string colorName = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(enumerator.Current, typeof(string));

            if (colorName != currentColor) hiddenColors.Add(colorName);
        }

        System.Collections.IEnumerator enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsList);


        while (enumerator2.MoveNext())
        {
            var balloonScript = 
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                        enumerator2.Current, 
                        typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                continue;
            }

            int idx = hiddenColors.IndexOf(balloonScript.colorName);

            // Names are unique in the list, so one removal per balloon is enough. The second green
            // finds nothing to remove.
            if (idx >= 0)    hiddenColors.RemoveAt(idx);
        }

        return hiddenColors;
    }

    /// <summary>
    /// Order matters: initGame resets the counters before balloons are hidden, and spawning starts
    /// only after the board is cleared.
    /// </summary>
    public void restart()
    {
        initGame();
        hideAllBalloons();
        poolSomeThing();

        isPaused = false;
    }

    public void hideAllBalloons()
    {
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsList);
        while (enumerator.MoveNext())
        {
            balloon balloonScript = 
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                    enumerator.Current, 
                    typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                continue;
            }

            balloonScript.hide();
        }

        // Feature balloons live in a separate pool, so they need their own pass.
        System.Collections.IEnumerator enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(FeatureBalloonsList);
        while (enumerator2.MoveNext())
        {
            var balloonScript = 
                ((balloon)Boo.Lang.Runtime.RuntimeServices.Coerce(
                    enumerator2.Current, 
                    typeof(balloon)));

            if (!balloonScript.gameObject.active)
            {
                continue;
            }

            balloonScript.hide();
        }
    }

    /// <summary>
    /// Draws until the name differs from currentColor. The loop ends only if colorsNames holds
    /// another name. With 9 names it takes about 1.1 draws on average.
    /// </summary>
    public string getRandomColorNameButCurrent()
    {
        string colorName = System.String.Empty;

        do
        {
            colorName = colorsNames[UnityEngine.Random.Range(0, colorsNames.Count)];
        }
        while (colorName == currentColor);

        return colorName;
    }

    public balloonColor getRandomColor()
    {
        return balloonsColors[ getRandomColorNameButCurrent()];
    }

    public string getCurrentColorName()
    {
        return currentColor;
    }

    public balloons setCurrentColor(string val)
    {
        currentColor = val;
        return this;
    }

    public balloonColor getCurrentColor()
    {
        return balloonsColors[currentColor];
    }

    public UnityEngine.Color getRGBColorByName(string colorStr)
    {
        return balloonsColors[colorStr].getColor();
    }

    public balloonColor getBalloonColor(string colorStr)
    {
        return balloonsColors[colorStr];
    }

    public void defineColors()
    {
        balloonsColors = new System.Collections.Generic.Dictionary<string, balloonColor>();
        // The three-argument entries pass a second color; the two-argument entries omit it.
        balloonsColors["red"] = new balloonColor("red", new UnityEngine.Color(1, 0, 0), new UnityEngine.Color(1, 1, 1));
        balloonsColors["green"] = new balloonColor("green", new UnityEngine.Color(0, 1, 0), new UnityEngine.Color(1, 1, 0));
        balloonsColors["blue"] = new balloonColor("blue", new UnityEngine.Color(0, 0, 1), new UnityEngine.Color(1, 1, 1));
        balloonsColors["cyan"] = new balloonColor("cyan", new UnityEngine.Color(0, 1, 1));
        balloonsColors["yellow"] = new balloonColor("yellow", new UnityEngine.Color(1, 1, 0));
        balloonsColors["purple"] = new balloonColor("purple", new UnityEngine.Color(1, 0, 1), new UnityEngine.Color(1, 1, 1));
        balloonsColors["orange"] = new balloonColor("orange", new UnityEngine.Color(1, 0.55f, 0), new UnityEngine.Color(1, 1, 1));
        balloonsColors["black"] = new balloonColor("black", new UnityEngine.Color(0.2f, 0.2f, 0.2f), new UnityEngine.Color(1, 1, 1));
        balloonsColors["gray"] = new balloonColor("gray", new UnityEngine.Color(0.9f, 0.9f, 0.9f));

        colorsNames = new System.Collections.Generic.List<string>();

        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(balloonsColors.Keys);

            while (enumerator.MoveNext())
            {
                string color = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(enumerator.Current, typeof(string));
                colorsNames.Add(color);
                // Each color's spoken clip is loaded from Resources at "Balloons/Audio/" plus the
                // color name. A missing clip leaves that color's audio unset.
                UnityEngine.AudioClip clip = UnityEngine.Resources.Load<UnityEngine.AudioClip>(("Balloons/Audio/" + color));

                if (clip != null)
                {
                    balloonsColors[color].setAudio(clip);
                }
            }
    }

        /// <summary>
        /// Timers advance only while unpaused. Input is still polled while paused: handleClickEvent
        /// ignores it, but button release still closes the current drag window.
        /// </summary>
        public void Update()
        {
            if (!this.isPaused)
            {
                lastPoolSince += UnityEngine.Time.deltaTime;
                if (lastErrorSince >= 0)
                {
                    lastErrorSince += UnityEngine.Time.deltaTime;
                }
            }

            if (UnityEngine.Input.GetMouseButton(0))
            {
                handleClickEvent(UnityEngine.Input.mousePosition);
            }

            // Releasing the button ends the drag. The trail stops, counters reset and any chain of
            // two or more hits is scored.
            if (UnityEngine.Input.GetMouseButtonUp(0))
            {
                UnityEngine.ParticleSystem.EmissionModule emission = particles.emission;
                emission.enabled = false;


                draggingFrames = 0;
                draggingTime = 0.0f;
                resetHitsInCurrentDragging();
            }


            for (int i = 0; i < UnityEngine.Input.touchCount; i++)
            {
                // Every touch phase except Canceled counts as a press position, including the
                // Ended frame.
                if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Began || UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Moved || UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Ended || UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Stationary)
                {
                    handleClickEvent(UnityEngine.Input.GetTouch(i).position);
                }

                // An ending or cancelled touch closes the drag, like a mouse button release.
                if (UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Ended || UnityEngine.Input.GetTouch(i).phase == UnityEngine.TouchPhase.Canceled)
                {

                    draggingFrames = 0;
                    draggingTime = 0;
                    resetHitsInCurrentDragging();

                    UnityEngine.ParticleSystem.EmissionModule emission = particles.emission;
                    emission.enabled = false;
                }
            }
        }

        /// <summary>
        /// Called once per frame per pressed pointer. It moves the particle trail to the pointer,
        /// raycasts for a balloon under it, and advances the drag counters that decide when a hit
        /// chain is scored.
        /// </summary>
        public void handleClickEvent(UnityEngine.Vector3 position)
        {
            if (isPaused)
                return;
            // The trail starts only after more than two frames of holding, so a quick tap does not
            // emit.
            if (draggingFrames > 2)
            {
                if (!particles.emission.enabled)
                {
                    UnityEngine.ParticleSystem.EmissionModule emission = particles.emission;
                    emission.enabled = true;
                }
            }

            // Casts 10 units downward, starting 2 units below the pointer, in the same coordinates
            // as the pointer position.
            UnityEngine.RaycastHit2D hit2d = UnityEngine.Physics2D.Raycast(new UnityEngine.Vector2(position.x, position.y - 2), -UnityEngine.Vector2.up, 10);

            UnityEngine.Vector3 pos = UnityEngine.Camera.main.ScreenToViewportPoint(position);
            float canvasHeight = particlesCanvasRectTransform.sizeDelta.y;
            // Canvas width is derived from its height times the screen aspect ratio. Example:
            // height 1280 on a 1080x1920 screen gives 720. Viewport point (0.5, 0.25) then maps to
            // local (0, -320), centered on the canvas.
            float canvasWidth = particlesCanvasRectTransform.sizeDelta.y * UnityEngine.Screen.width / UnityEngine.Screen.height;

            float newX = canvasWidth * pos.x - (canvasWidth / 2);
            float newY = canvasHeight * pos.y - (canvasHeight / 2);
            particles.transform.localPosition = new UnityEngine.Vector3(newX, newY, 0);

            if ((bool)hit2d)
            {

                // The hit collider sits on a child, so the balloon component is taken from its
                // parent.
                UnityEngine.GameObject hitObj = (hit2d.transform.parent).gameObject;
                var balloonScript = hitObj.GetComponent<balloon>();

                // Only safe, non-feature balloons join the chain. The target color is captured
                // now, because it may change before the chain is scored.
                if (balloonScript.isSafe && !balloonScript.getIsFeature())
                {
                    currentColorInCurrentDagging = getCurrentColor();
                    hitsInCurrentDagging.Add(balloonScript.rectTransform.anchoredPosition);
                }

                balloonScript.clickedOnBalloon();

            }
            draggingFrames++;
            draggingTime += UnityEngine.Time.deltaTime;

            // Closes a scoring window about every half second. At 60 fps, round(60 / 2) = 30, so
            // every 30th dragging frame scores and clears the chain.
            if (draggingFrames % UnityEngine.Mathf.Round(1 / UnityEngine.Time.deltaTime / 2) == 0)
            {
                resetHitsInCurrentDragging();
            }



        }

        public void resetHitsInCurrentDragging()
        {
            if (hitsInCurrentDagging.Count > 1)
            {
                balloonBonus bonusText = Instance.getBonusText();
                bonusText.setColor(currentColorInCurrentDagging.getColor());
                bonusText.setPosition(hitsInCurrentDagging[hitsInCurrentDagging.Count - 1]);
                bonusText.rectTransform.sizeDelta = new UnityEngine.Vector2(50, 50);
                // Chain bonus is 3 * ceil((n - 1)^1.3) for n hits. n = 2 gives 3, and n = 3 gives
                // 3 * ceil(2.46) = 9. A single hit earns nothing here.
                int bonus = (int)(3 * UnityEngine.Mathf.Ceil(UnityEngine.Mathf.Pow(hitsInCurrentDagging.Count - 1, 1.3f)));
                Instance.score = Instance.score + bonus;
                Instance.showScoreInUI();
                bonusText.show(bonus);

            }

            // A fresh list starts the next window whether or not a bonus was awarded.
            hitsInCurrentDagging = new System.Collections.Generic.List<UnityEngine.Vector2>();
        }

        /// <summary>
        /// Pauses play, then updates the best record if it was strictly beaten; a tie does not
        /// count. With showPanels false, the record is still saved, but no panel or sound appears
        /// and the ad is shown at once rather than after a 1.3 second delay.
        /// </summary>
        public void endGame(bool showPanels)
        {
            ExtraLifeCanvas.SetActive(false);
            pause();
            balloonsButtons.Instance.Reset();

            gameModeScript.sendEventToUnity();
            if (score > this.bestRecord)
            {
                if (showPanels)
                {
                    NewRecordCanvas.active = true;
                    NewRecordCanvas.GetComponentInChildren<UnityEngine.UI.Text>().text = (score.ToString());
                    PlaySound(winAudioClip);
                }
                gameModeScript.updateBestRecord(score);
                this.bestRecord = score;
            }
            else
            {
                if (showPanels)
                {
                    gameOverCanvas.active = true;
                    gameOverCanvas.GetComponentInChildren<UnityEngine.UI.Text>().text = (score.ToString());
                    PlaySound(loseAudioClip);
                }
            }

            if (showPanels) StartCoroutine(AdMobAdsManager.showAdAfterWhile(1.3f));
            else AdMobAdsManager.showAdIfPossible();

            gameModeScript.gameIsEnded();
            // Set last, so onBackPressed does not end the same game twice.
            isEnded = true;
        }

        public void updatedErrorsCount()
        {
            // Only the first error past the limit, and only when a rewarded video is ready, offers
            // an extra life and pauses instead of ending. With maxAllowedErrors 3: errors 1 to 3
            // update the UI and play a sound, 4 shows the panel or ends the game, and 5 or more
            // ends it.
            if (errors == maxAllowedErrors + 1 && Advertisement.IsReady("rewardedVideo"))
            {
                UnityEngine.Debug.Log("Show panel to offer reward");
                balloonsExtraLifeScript extraLifeScript = ((balloonsExtraLifeScript)ExtraLifeCanvas.GetComponent(typeof(balloonsExtraLifeScript)));
                extraLifeScript.showPanel(score);

                isPaused = true;
            }

            else if (errors > maxAllowedErrors)
                endGame(true);
            else
            {
                updateErrorsSpriteUI();
                if (errors<=maxAllowedErrors)
                    wrongBalloonSound();
            }
        }

        public void updateErrorsSpriteUI()
        {
            gameModeScript.updateErrorsSpriteUI();
        }

        public void currentColorReachedTop()
        {
            errors++;
            // Restarting lastErrorSince at 0 makes Update begin timing from this error.
            lastErrorSince = 0;
            updatedErrorsCount();
        }

        public void clickedOnWrongColor()
        {
            errors++;
            lastErrorSince = 0;
            updatedErrorsCount();
        }

        public void clickedOnRightColor()
        {
            score++;
            showScoreInUI();
        }

        /// <summary>
        /// Plays on the first idle source. When every source is busy the clip is dropped, so
        /// popSoundSources.Length caps how many sounds overlap.
        /// </summary>
        public void PlaySound(UnityEngine.AudioClip clip)
        {
            int i = 0;

            int length = this.popSoundSources.Length;
            
            while (i < length)
            {
                UnityEngine.AudioSource audioSource = this.popSoundSources[i];
                if (!audioSource.isPlaying)
                {
                    audioSource.clip = clip;
                    audioSource.Play();
                    break;
                }
                i++;
            }
        }

        public void PopSound()
        {
            PlaySound(this.PopSounds[UnityEngine.Random.Range(0, this.PopSounds.Length)]);
        }

        public void FeatureSound()
        {
            PlaySound(this.FeatureSounds[UnityEngine.Random.Range(0, this.FeatureSounds.Length)]);
        }

        public void GotFeature()
        {
            taken_features++;
        }

        [System.NonSerialized]
        public static bool withMusic = true;

        public void wrongBalloonSound()
        {
            if (withMusic)
                PlaySound(this.wrongBalloonSounds[UnityEngine.Random.Range(0, this.wrongBalloonSounds.Length)]);
        }

        public void BonusSound()
        {
            PlaySound(this.BonusSounds[UnityEngine.Random.Range(0, this.BonusSounds.Length)]);
        }

        public void onBackPressed()
        {
            // A running game with at least one point is ended quietly, which still saves a new
            // best record. Then all result panels are hidden.
            if (!isEnded && score>0)
                endGame(false);

            gameOverCanvas.SetActive(false);
            NewRecordCanvas.SetActive(false);
            ExtraLifeCanvas.SetActive(false);
            
        }

        public void switchMusic()
        {
            playerPrefs.switchMusic();
            // Flips both the stored preference and the in-memory flag. The two stay in step only
            // while they started equal, as Awake arranges.
            withMusic = !withMusic;
        }
    }

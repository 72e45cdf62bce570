/*
 * Drives the prayer character's Animator. Each start method records the prayer name, sets the
 * animator's type, rak'ah count and loudness values, hides the choice canvas and logs a
 * chosen_prayer event. Every frame, Update copies the animator's hasDoneIntro and
 * waitingForNextClick flags into fields, updates the next button and the attention marker, and
 * moves the camera back once after the intro. It also sends the time since the last hit to the
 * animator. clickedOnNext and raycast hits on the character reset that timer and fire Hit.
 * hasDonePrayer gives the final score and resets the values for another round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class prayer : MonoBehaviour
{
    public playerPrefs playerPrefs;
    private Animator anim;
    public string chosenPrayer;
    private float lastHitSince;
    private bool hasHitBefore;
    public GameObject prayerChooseCanvas;
    public changePrayNextSprite changePrayNextSprite;
    private bool hasDoneIntro;
    private bool waitingForNextClick;
    private bool movedTheCamera;
    public Image attentionSprite;
    public int nextClicksCount;

    public virtual void Start()
    {
        this.anim = GetComponent<Animator>();
        this.attentionSprite.gameObject.SetActive(false);
    }

    public virtual void Update()
    {
        // Once true, this stays true until hasDonePrayer clears it, so the animator is only polled
        // until it reports the intro done.
        if (!this.hasDoneIntro)
        {
            this.hasDoneIntro = this.anim.GetBool("hasDoneIntro");
        }

        // Polled only while not waiting. clickedOnNext clears this field and the animator bool
        // together, so the two stay in step.
        if (!this.waitingForNextClick)
        {
            this.waitingForNextClick = this.anim.GetBool("waitingForNextClick");
            // Called every frame until waiting turns true, which keeps the next button disabled
            // until the animator asks for a click.
            this.changePrayNextSprite.setWaitingForNextClick(this.waitingForNextClick);

            if (this.waitingForNextClick)
            {
                this.attentionSprite.gameObject.SetActive(true);
            }
        }

        // movedTheCamera makes getBackToOriginal run once per intro. hasDonePrayer clears both
        // flags for the next prayer.
        if (this.hasDoneIntro && !this.movedTheCamera)
        {
            Camera.main.GetComponent<faceTheCharacter>().getBackToOriginal();
            this.movedTheCamera = true;
        }

        // The timer only grows after the first hit, so until then the animator receives 0.
        if (this.hasHitBefore)
        {
            this.lastHitSince += Time.deltaTime;
        }

        this.anim.SetFloat("lastHitSince", this.lastHitSince);
    }

    public virtual void clickedOnNext()
    {
        // Clicks count only while the animator waits, so each step of the prayer earns at most one
        // point.
        if (!this.waitingForNextClick)
        {
            return;
        }

        this.attentionSprite.gameObject.SetActive(false);

        this.hasHitBefore = true;
        this.lastHitSince = 0f;
        this.anim.SetTrigger("Hit");
        this.anim.SetBool("waitingForNextClick", false);
        this.waitingForNextClick = false;

        // Adds 1 to the score per step. nextClicksCount is reset in startPrayer and goes into the
        // progress event.
        this.playerPrefs.updateScore(1);
        this.nextClicksCount++;

        var analyticsObj = new Dictionary<string, object>();
        analyticsObj.Add("prayer", this.chosenPrayer);
        analyticsObj.Add("progressClicks", this.nextClicksCount);
        Analytics.CustomEvent("prayer_progress", analyticsObj);
    }

    public virtual void handleClickEvent(Vector3 position)
    {
        var hit = new RaycastHit();
        // Only colliders on the characterOrgan layer within 10 units count. This path fires Hit
        // without a score and without needing the waiting state.
        int mask = LayerMask.GetMask("characterOrgan");
        Ray ray = Camera.main.ScreenPointToRay(position);

        if (Physics.Raycast(ray, out hit, 10f, mask))
        {
            this.hasHitBefore = true;
            this.lastHitSince = 0f;

            this.anim.SetTrigger("Hit");
        }
    }

    public virtual void startFajrPrayer()
    {
        this.chosenPrayer = "fajr";
        // choosenPrayerType 0 to 4 follows the five start methods in order, and totalRukouCount is
        // 2, 4, 4, 3 and 4 for them.
        this.anim.SetInteger("choosenPrayerType", 0);
        this.anim.SetInteger("totalRukouCount", 2);
        this.anim.SetBool("isLoud", true);
        this.startPrayer();
    }

    public virtual void startZuhrPrayer()
    {
        this.chosenPrayer = "zuhr";
        this.anim.SetInteger("choosenPrayerType", 1);
        this.anim.SetInteger("totalRukouCount", 4);
        this.anim.SetBool("isLoud", false);
        this.startPrayer();
    }

    public virtual void startAsrPrayer()
    {
        this.chosenPrayer = "asr";
        this.anim.SetInteger("choosenPrayerType", 2);
        this.anim.SetInteger("totalRukouCount", 4);
        this.anim.SetBool("isLoud", false);
        this.startPrayer();
    }

    public virtual void startMugrebPrayer()
    {
        this.chosenPrayer = "mugreb";
        this.anim.SetInteger("choosenPrayerType", 3);
        this.anim.SetInteger("totalRukouCount", 3);
        this.anim.SetBool("isLoud", true);
        this.startPrayer();
    }

    public virtual void startIshaaPrayer()
    {
        this.chosenPrayer = "ishaa";
        this.anim.SetInteger("choosenPrayerType", 4);
        this.anim.SetInteger("totalRukouCount", 4);
        this.anim.SetBool("isLoud", true);
        this.startPrayer();
    }

    /// <summary>
    /// Shared by all five start methods after they set the animator. It resets the click count and
    /// hides the prayer choice canvas.
    /// </summary>
    public virtual void startPrayer()
    {
        this.nextClicksCount = 0;
        this.prayerChooseCanvas.SetActive(false);

        var analyticsObj = new Dictionary<string, object>();
        analyticsObj.Add("prayer", this.chosenPrayer);
        Analytics.CustomEvent("chosen_prayer", analyticsObj);
    }

    public virtual bool isWaitingForNextClick()
    {
        return this.waitingForNextClick;
    }

    public virtual void hasDonePrayer(int done)
    {
        // Adds 10 per unit of done, so done = 4 adds 40.
        this.playerPrefs.updateScore(done * 10);

        // The animator values are cleared, but chosenPrayer is kept so the event below still
        // reports which prayer was finished.
        this.anim.SetInteger("choosenPrayerType", 0);
        this.anim.SetInteger("totalRukouCount", 0);
        this.anim.SetBool("isLoud", false);
        // Clearing these lets Update poll the intro again and move the camera back once more on
        // the next prayer.
        this.hasDoneIntro = false;
        this.movedTheCamera = false;
        this.anim.SetBool("hasDoneIntro", false);

        var analyticsObj = new Dictionary<string, object>();
        analyticsObj.Add("type", this.chosenPrayer);
        analyticsObj.Add("rukou_count", done);
        Analytics.CustomEvent("done_prayer", analyticsObj);
    }

    public virtual void showChoosePrayerType()
    {
        this.prayerChooseCanvas.SetActive(true);
    }

    public virtual void moveCameraToStartingOne()
    {
        Camera.main.GetComponent<faceTheCharacter>().goToStarting();
    }

    public virtual void Main()
    {
    }
}

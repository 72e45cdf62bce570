/*
 * Controls when the player character may throw a coin. Two conditions must both hold: other
 * actions are currently allowed, which outside callers signal through canDoOtherActions and
 * cannotDoOtherActions, and enough time has passed since the last throw. The time check runs once
 * a minute from the shared timestamp and _last_through_coin. A throw fires the privateAction and
 * throughCoin animator triggers and asks the playerPrefs component to record the throw.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class throughCoin : UnityEngine.MonoBehaviour
{
    private UnityEngine.Animator anim;
    private bool canThroughCoin = false;
    public throughCoinButtonScript throughCoinButton;
    public UnityEngine.GameObject throughCoinBG;
    public playerPrefs playerPrefs;
    public float minutesCanThroughCoinsIn;
    private bool canThroughCoinLimitedByTime = true;

    public virtual void Start()
    {
        anim = PlayerManager.Player.GetComponent<UnityEngine.Animator>();
        throughCoinBG.SetActive(false);
        StartCoroutine(checkThroughCounter());
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// The button and background only appear if the time condition holds at this moment; the minute
    /// check alone never shows them.
    /// </summary>
    public virtual void canDoOtherActions(int rand)
    {
        if (canThroughCoinLimitedByTime)
        {
            canThroughCoin = true;
            throughCoinButton.switchToOriginal();
            throughCoinBG.SetActive(true);
        }
    }

    public virtual void cannotDoOtherActions(int rand)
    {
        canThroughCoin = false;
        throughCoinButton.switchToDisabled();
        throughCoinBG.SetActive(false);
    }

    public virtual void throughCoinNow()
    {
        if (canThroughCoin)
        {
            // Blocks the next canDoOtherActions call until checkThroughCounter recomputes the time
            // condition, up to 60 s later.
            canThroughCoinLimitedByTime = false;
            anim.SetTrigger("privateAction");
            anim.SetTrigger("throughCoin");
            this.playerPrefs.updateLastThroughCoin();
        }
    }

    private System.Collections.IEnumerator checkThroughCounter()
    {
        // Example: 30 minutes gives 1800 s, so a throw 1000 s ago keeps throwing blocked.
        float secondsCanThroughCoinsIn = minutesCanThroughCoinsIn * 60;
        while (true)
        {
            int timestamp = globalVariablesOb.getTimestamp();
            int secondsSinceLastThrough = timestamp - globalVariablesOb._last_through_coin;
            if (secondsSinceLastThrough < secondsCanThroughCoinsIn)
                canThroughCoinLimitedByTime = false;
            else
                canThroughCoinLimitedByTime = true;
            yield return new UnityEngine.WaitForSeconds(60);
        }
    }

    public virtual void Main()
    {
    }
}

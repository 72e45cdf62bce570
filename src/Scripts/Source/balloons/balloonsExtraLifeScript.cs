/*
 * The extra-life panel: showPanel shows it with the score, and watchVideo plays the
 * "rewardedVideo" ad. A finished video sets errors back to maxAllowedErrors, refreshes the error
 * display, hides the panel and unpauses. A skipped or failed video, like noThanks, calls
 * endGame(true).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

// ExtraLifeCanvas panel: a rewarded video gives one life back
[System.Serializable]
public class balloonsExtraLifeScript : MonoBehaviour
{
    public virtual void showPanel(int score)
    {
        gameObject.SetActive(true);
        // Must follow SetActive, since GetComponentInChildren skips inactive objects.
        GetComponentInChildren<Text>().text = score.ToString();
    }

    public virtual void watchVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = handleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    public virtual void handleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            balloons.Instance.errors = balloons.Instance.maxAllowedErrors;
            balloons.Instance.updateErrorsSpriteUI();
            gameObject.SetActive(false);
            balloons.Instance.isPaused = false;
        }
        else
        {
            balloons.Instance.endGame(true);
        }
    }

    public virtual void noThanks()
    {
        balloons.Instance.endGame(true);
    }
}

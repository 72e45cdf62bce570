using UnityEngine;

// Button panel of the balloons scene
[System.Serializable]
public class balloonsButtons : MonoBehaviour
{
    public static balloonsButtons Instance;
    public GameObject pauseMenu;

    public virtual void Awake()
    {
        Instance = this;
    }

    public virtual void pause()
    {
        balloons.Instance.pause();
        pauseMenu.SetActive(true);
    }

    public virtual void resume()
    {
        pauseMenu.SetActive(false);
        balloons.Instance.resume();
    }

    // called by balloons.endGame: the end panels stand alone
    public virtual void Reset()
    {
        pauseMenu.SetActive(false);
    }
}

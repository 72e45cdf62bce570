/*
 * Opens url when clicked, and blocks repeat clicks until the attempt is finished.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class openURL : UnityEngine.MonoBehaviour
{
    private bool leftApp = false;
    public string url;
    public string alternative;
    public bool canClick = true;

    public virtual void OpenURL()
    {
        if (canClick)
        {
            canClick = false;
            UnityEngine.Application.OpenURL(url);
            // A null alternative is not equal to string.Empty, so it also takes the delayed path.
            if (alternative != string.Empty)
                StartCoroutine(openAlternative());
            else
                canClick = true;
        }
    }

    /// <summary>
    /// After one second, opens the alternative link unless OnApplicationPause ran in the meantime,
    /// then clears the flag and allows clicks again.
    /// </summary>
    public virtual System.Collections.IEnumerator openAlternative()
    {
        yield return new UnityEngine.WaitForSeconds(1);
        if (leftApp == false)
            UnityEngine.Application.OpenURL(alternative);
        leftApp = false;
        canClick = true;
    }

    public virtual void OnApplicationPause()
    {
        leftApp = true;
    }

    public virtual void Main()
    {
    }
}

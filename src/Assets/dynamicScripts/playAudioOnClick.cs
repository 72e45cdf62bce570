/*
 * Plays the AudioSource of an object that is clicked or touched. It flags game sounds to the
 * microphone component while the clip plays, so no recording starts during it. It clears the flag
 * once a countdown of the clip length has run out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playAudioOnClick : UnityEngine.MonoBehaviour
{
    public finalMicrophone finalMicrophoneScript;
    private float audiosWillBeDoneAfter = 0;
    private bool isPlaying = false;
    private bool canClick = true;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // A click and a touch in the same frame both call the handler; after a successful play,
        // canClick blocks the second call.
        if (UnityEngine.Input.GetMouseButtonDown(0))
            handleClickEvent(UnityEngine.Input.mousePosition);
        if (UnityEngine.Input.touchCount > 0)
        {
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
                handleClickEvent(UnityEngine.Input.GetTouch(0).position);
        }
        // The end check runs before the decrement, so the flag clears on the first frame the
        // countdown is at or below zero.
        if (isPlaying && audiosWillBeDoneAfter <= 0)
        {
            isPlaying = false;
            audiosWillBeDoneAfter = 0;
            if (finalMicrophoneScript != null)
                StartCoroutine(finalMicrophoneScript.setHavingGameSounds(false));
        }
        if (isPlaying)
            audiosWillBeDoneAfter -= UnityEngine.Time.deltaTime;
    }

    public virtual object handleClickEvent(UnityEngine.Vector3 position)
    {
        if (!canClick)
            return null;
        UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
        // Only colliders on the audioSourceObject layer within 100 units of the main camera are
        // hit.
        int layerMask = UnityEngine.LayerMask.GetMask(new string[] { "audioSourceObject" });
        var ray = UnityEngine.Camera.main.ScreenPointToRay(position);
        if (UnityEngine.Physics.Raycast(ray, out hit, 100, layerMask))
        {
            UnityEngine.GameObject go = hit.transform.gameObject;
            UnityEngine.AudioSource ausrc = go.GetComponent<UnityEngine.AudioSource>();
            // Clicking a source that is already playing does nothing.
            if (ausrc != null && !ausrc.isPlaying)
            {
                ausrc.Play();
                isPlaying = true;
                canClick = false;
                // Looks the component up by object name on each play and replaces any reference
                // assigned in the inspector.
                finalMicrophoneScript = UnityEngine.GameObject.Find("saudi_child").GetComponent<finalMicrophone>();
                if (finalMicrophoneScript != null)
                    StartCoroutine(finalMicrophoneScript.setHavingGameSounds(true));
                // The countdown is only extended, never shortened. With 2 s left, a 1.5 s clip
                // keeps 2 s, while a 3 s clip sets 3.1 s.
                if (ausrc.clip.length > audiosWillBeDoneAfter)
                    audiosWillBeDoneAfter = ausrc.clip.length + 0.1f;
                StartCoroutine(allowOtherClickAfterWhile());
            }
        }
        return null;
    }

    /// <summary>
    /// Lets a new click through 0.2 s after a successful play, even if the audio is still playing.
    /// </summary>
    public virtual System.Collections.IEnumerator allowOtherClickAfterWhile()
    {
        yield return new UnityEngine.WaitForSeconds(0.2f);
        canClick = true;
    }

    public virtual void Main()
    {
    }
}

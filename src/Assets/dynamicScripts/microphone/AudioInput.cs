/*
 * Records the default microphone into a looping clip and measures its loudness every frame. When
 * the loudness stays above a threshold, it marks the character as listening. After enough trailing
 * silence it stops the microphone and plays the recorded stretch back through the same
 * AudioSource, marking the character as talking. When playback ends, the microphone is restarted.
 * Recording can only start once the intro is done, recording is allowed and no game sounds are
 * flagged; other scripts set these flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class finalMicrophone : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Compared with lastPeriodLoudness, which is an average of per-frame peak sample amplitudes.
    /// </summary>
    public float listeningThreshold = 0.15f;
    public float minimumListeningPeriod = 0.45f;
    public UnityEngine.UI.Text loudness;
    public UnityEngine.UI.Slider loudnessSlider;
    public float silencePeriodToPlayBack = 0.8f;
    public UnityEngine.UI.Image recordingImage;
    public UnityEngine.UI.RawImage playingImage;
    public UnityEngine.UI.Text micStatus;
    private characterCollider characterColliderScript;
    private bool isMicrophoneInitialized = false;
    private int samplesRate = 44100;
    /// <summary>
    /// Length of the averaging window in seconds; lastPeriodLoudness only changes when a window
    /// closes.
    /// </summary>
    private float lastPeriodDuration = 0.25f;
    private float lastPeriodTimer = 0;
    private float lastPeriodTotalLoudness = 0;
    private int lastPeriodLoudnessCounts = 0;
    private float lastPeriodLoudness = 0;
    private float currentLoudness = 0;
    /// <summary>
    /// Number of latest samples inspected per frame, about 23 ms at 44100 Hz.
    /// </summary>
    private int samplesCount = 1024;
    private bool isListening = false;
    private bool isPlayingBack = false;
    private UnityEngine.AudioSource aud;
    private float listeningStartTime = 0;
    private float listeningLength = 0;
    private float consecutiveSilence = 0;
    private float microphoneInitializedTime = 0;
    /// <summary>
    /// Length of the looping clip in seconds; Update restarts the microphone one second before this
    /// is reached.
    /// </summary>
    private int maxListeningTime = 60;
    private bool didIntro = false;
    private bool canRecord = false;
    private bool havingGameSounds = false;
    private bool hasMicrophonePermissions = false;
    /// <summary>
    /// Incremented on every setHavingGameSounds call so that delayed calls can tell whether a newer
    /// call has replaced them.
    /// </summary>
    private int gameSoundsChanges = 0;

    public virtual void Start()
    {
        aud = GetComponent<UnityEngine.AudioSource>();
        characterColliderScript = GetComponent<characterCollider>();
        initMicrophone();
    }

    public virtual void Update()
    {
        // Nothing happens until the first recording position has advanced (which sets the
        // permission flag) and the microphone is running.
        if (!hasMicrophonePermissions)
            return;
        if (!isMicrophoneInitialized)
            return;
        // Near the end of the clip, a recording that is long enough is played back. Playback stops
        // the microphone, and it is restarted when playback ends. Otherwise the microphone is
        // restarted right away.
        if (UnityEngine.Time.time - microphoneInitializedTime >= maxListeningTime - 1)
        {
            if (isListening && listeningLength >= minimumListeningPeriod)
            {
                UnityEngine.Debug.Log("Shoud stop and play and initialize again");
                stopListeningAndPlayAudio();
            }
            else
            {
                UnityEngine.Debug.Log("Shoud stop and initialize again");
                StopMicrophone();
                initMicrophone();
            }
        }

        calculateCurrentLoudnessAndLastPeriod();
        // Starts a recording on a loud window while idle. It ends with playback once the minimum
        // length is met and silence has lasted silencePeriodToPlayBack, and it drops a recording
        // that turns quiet before reaching the minimum length.
        if (!isListening && !isPlayingBack && lastPeriodLoudness >= listeningThreshold && didIntro && canRecord && !havingGameSounds)
            startListening();
        else
        {
            if (isListening && listeningLength >= minimumListeningPeriod && lastPeriodLoudness < listeningThreshold && consecutiveSilence >= silencePeriodToPlayBack)
                stopListeningAndPlayAudio();
            else
            {
                if (isListening && listeningLength < minimumListeningPeriod && lastPeriodLoudness < listeningThreshold)
                {
                    UnityEngine.Debug.Log("Too short: " + listeningLength);
                    stopListening();
                }
            }
        }

        // Length and silence are updated after the decision, so a recording that starts this frame
        // still has length 0.
        if (isListening)
            listeningLength += UnityEngine.Time.deltaTime;
        if (lastPeriodLoudness < listeningThreshold)
            consecutiveSilence += UnityEngine.Time.deltaTime;
        else
            consecutiveSilence = 0;
    }

    public virtual void stopListening()
    {
        characterColliderScript.setIsListening(false);
        isListening = false;
        if (recordingImage)
            recordingImage.enabled = false;
        // Talk Time is the recording length minus the trailing silence still counted at this
        // point.
        UnityEngine.Debug.Log("Stopped Listening \r\n Talk Time: " + (listeningLength - consecutiveSilence) + "s \r\n Recording Length: " + listeningLength + "s  \r\n Start Time " + listeningStartTime + " \r\n Current Time: " + UnityEngine.Time.time + " \r\n consecutiveSilence: " + consecutiveSilence + " \r\n microphoneInitializedTime: " + microphoneInitializedTime);
        // consecutiveSilence is not reset here; startListening resets it.
        listeningLength = 0;
        listeningStartTime = 0;
    }

    public virtual void stopListeningAndPlayAudio()
    {
        StopMicrophone();
        if (playingImage)
            playingImage.enabled = true;
        aud.Play();
        // Must run before stopListening, which zeroes listeningStartTime and listeningLength.
        // Example: initialized at 10 s, listening from 15 s, with 0.8 s of silence, gives a clip
        // position of 4.2 s. Negative results are clamped to the start of the clip.
        float startFrom = listeningStartTime - microphoneInitializedTime - consecutiveSilence;
        if (startFrom < 0)
            startFrom = 0;
        aud.time = startFrom;
        // Playback time is scaled by pitch; at pitch 2 a 3 s recording ends after 1.5 s.
        Invoke("stopPlayingAndStartListening", listeningLength / aud.pitch);
        stopListening();
        isPlayingBack = true;
        characterColliderScript.setIsTalking(true);
    }

    public virtual void stopPlayingAndStartListening()
    {
        // Restarting the microphone assigns a new clip to the AudioSource before the current
        // playback is stopped.
        initMicrophone();
        if (playingImage)
            playingImage.enabled = false;
        aud.Stop();
        isPlayingBack = false;
        characterColliderScript.setIsTalking(false);
    }

    public virtual void startListening()
    {
        if (recordingImage)
            recordingImage.enabled = true;
        UnityEngine.Debug.Log("start listening");
        listeningStartTime = UnityEngine.Time.time;
        isListening = true;
        characterColliderScript.setIsListening(true);
        // Clears silence counted before the recording, so only silence after this point counts
        // toward ending it.
        consecutiveSilence = 0;
    }

    /// <summary>
    /// Adds this frame's peak loudness to the window total and publishes the average when the timer
    /// passes lastPeriodDuration. It returns false on every path.
    /// </summary>
    public virtual bool calculateCurrentLoudnessAndLastPeriod()
    {
        bool doReturn = false;
        if (!hasMicrophonePermissions)
            doReturn = false;
        else
        {
            if (!isMicrophoneInitialized)
                doReturn = false;
            else
            {
                currentLoudness = getLoudness();
                lastPeriodTotalLoudness = lastPeriodTotalLoudness + currentLoudness;
                if (lastPeriodTimer > lastPeriodDuration)
                {
                    lastPeriodLoudness = lastPeriodTotalLoudness / lastPeriodLoudnessCounts;
                    lastPeriodLoudnessCounts = 0;
                    lastPeriodTotalLoudness = 0;
                    lastPeriodTimer = 0;
                }
                if (loudness)
                    loudness.text = lastPeriodLoudness.ToString();
                if (loudnessSlider)
                    loudnessSlider.value = UnityEngine.Mathf.Lerp(loudnessSlider.value, currentLoudness, 1);
                lastPeriodTimer = lastPeriodTimer + UnityEngine.Time.deltaTime;
                lastPeriodLoudnessCounts++;
                doReturn = false;
            }
        }
        return doReturn;
    }

    public virtual void initMicrophone()
    {
        if (UnityEngine.Microphone.devices.Length > 0)
        {
            // A null device name selects the default microphone, and the clip loops, overwriting
            // itself every maxListeningTime seconds.
            aud.clip = UnityEngine.Microphone.Start(null, true, maxListeningTime, samplesRate);
            iPhoneSpeaker.ForceToSpeaker();
            // Started by name, so it runs as a coroutine on this component.
            StartCoroutine("WaitForMicrophoneToInitialize");
        }
        else
            UnityEngine.Debug.LogWarning("Microphone not connected!");
    }

    public virtual System.Collections.IEnumerator WaitForMicrophoneToInitialize()
    {
        if (isMicrophoneInitialized)
        {
            yield break;
        }
        else
        {
            // Once permission is known, it polls every frame until the recording position moves
            // past 0.
            if (hasMicrophonePermissions)
            {
                while (UnityEngine.Microphone.GetPosition(null) <= 0)
                {
                    yield return null;
                }
                isMicrophoneInitialized = true;
                microphoneInitializedTime = UnityEngine.Time.time;
            }
            else
            {
                // Before permission is known, a moving position is treated as granting it.
                // Otherwise it tries again in 0.2 s in a fresh coroutine.
                if (UnityEngine.Microphone.GetPosition(null) > 0)
                {
                    isMicrophoneInitialized = true;
                    microphoneInitializedTime = UnityEngine.Time.time;
                    hasMicrophonePermissions = true;
                }
                else
                {
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    StartCoroutine("WaitForMicrophoneToInitialize");
                }
            }
        }
    }

    public virtual void StopMicrophone()
    {
        // Without the permission flag this returns early and the initialized flag is left as it
        // is.
        if (!hasMicrophonePermissions)
            return;
        if (isMicrophoneInitialized)
            UnityEngine.Microphone.End(null);
        isMicrophoneInitialized = false;
    }

    public virtual void OnDisable()
    {
        StopMicrophone();
    }

    public virtual void OnDestroy()
    {
        StopMicrophone();
    }

    public virtual void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus && micStatus != null)
            micStatus.text = "Pause";
    }

    public virtual void OnApplicationFocus(bool focus)
    {
        // Regaining focus restarts a microphone that was stopped.
        if (focus)
        {
            if (!isMicrophoneInitialized)
                initMicrophone();
        }
    }

    public virtual float getLoudness()
    {
        if (!isMicrophoneInitialized)
            return 0;
        float curLoudness = 0;
        float[] clipSampleData = new float[samplesCount];
        // Reads the samples ending just before the write position. When fewer than 1025 samples
        // have been written since the start or a wrap, the buffer stays zero and the loudness is
        // 0.
        int micPosition = UnityEngine.Microphone.GetPosition(null) - (samplesCount + 1);
        if (micPosition >= 0)
            aud.clip.GetData(clipSampleData, micPosition);
        // Takes the largest square and then its root, which gives the peak absolute sample. For
        // example, -0.3 and 0.2 give 0.09 and 0.04, so the result is 0.3.
        for (var index = 0; index < samplesCount; ++index)
        {
            float thisLoudness = clipSampleData[index] * clipSampleData[index];
            if (curLoudness < thisLoudness)
                curLoudness = thisLoudness;
        }
        return UnityEngine.Mathf.Sqrt(curLoudness);
    }

    public virtual void setCanRecord(bool status)
    {
        canRecord = status;
    }

    /// <summary>
    /// True applies at once. False applies after 0.6 s, and only if no other call came in between.
    /// Example: false at 0 s and true at 0.3 s leaves the counter at 2, so the false call is
    /// dropped at 0.6 s.
    /// </summary>
    public virtual System.Collections.IEnumerator setHavingGameSounds(bool status)
    {
        int change = ++gameSoundsChanges;
        if (!status)
            yield return new UnityEngine.WaitForSeconds(0.6f);
        if (change == gameSoundsChanges)
            havingGameSounds = status;
    }

    public virtual void setHasDoneIntro(bool status)
    {
        didIntro = status;
    }

    public virtual void Main()
    {
    }
}

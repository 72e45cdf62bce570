/*
 * Holds process-wide static game state: score, trophy and per-need percentages, last-decrease
 * times, the last coin-throw time, main room visit count and the chosen food store type. It also
 * keeps a cached integer timestamp, which the globalVariables component refreshes about once a
 * second and other scripts read through getTimestamp.
 */
using UnityEngine;

[System.Serializable]
public class globalVariablesOb : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int _score;
    [System.NonSerialized]
    public static float _trophy;
    [System.NonSerialized]
    public static float _pray_percent;
    [System.NonSerialized]
    public static float _play_percent;
    [System.NonSerialized]
    public static float _sleep_percent;
    [System.NonSerialized]
    public static float _eat_percent;
    [System.NonSerialized]
    public static float _trophy_cumulative_pray_percent;
    [System.NonSerialized]
    public static float _trophy_cumulative_play_percent;
    [System.NonSerialized]
    public static float _trophy_cumulative_sleep_percent;
    [System.NonSerialized]
    public static float _trophy_cumulative_eat_percent;
    [System.NonSerialized]
    public static int _play_last_decrease_time;
    [System.NonSerialized]
    public static int _pray_last_decrease_time;
    [System.NonSerialized]
    public static int _sleep_last_decrease_time;
    [System.NonSerialized]
    public static int _eat_last_decrease_time;
    [System.NonSerialized]
    public static int _last_through_coin;
    [System.NonSerialized]
    public static int mainRoomVisits;
    [System.NonSerialized]
    private static int timestamp;
    [System.NonSerialized]
    public static foodTypes chosenFoodStoreType;
    
    public static void UpdateTimeStamp()
    {
        // The reference point is 1970-01-01 08:00 UTC, so the stored value is 28800 seconds
        // smaller than the Unix seconds for the same moment.
        System.DateTime epoch = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        timestamp = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
    }

    public static int getTimestamp()
    {
        // A zero cache means it was never filled, so it is computed on first read even if no
        // globalVariables component has run yet.
        if (timestamp == 0)
            UpdateTimeStamp();
        return timestamp;
    }
}

[System.Serializable]
public class globalVariables : UnityEngine.MonoBehaviour
{
    private float time = 0;
    
    /// <summary>
    /// Adds up frame times and refreshes the shared timestamp once more than one second has passed,
    /// then starts counting again from zero.
    /// </summary>
    public virtual void Update()
    {
        time += UnityEngine.Time.deltaTime;
        if (time > 1)
        {
            globalVariablesOb.UpdateTimeStamp();
            time = 0;
        }
    }

    public virtual void Awake()
    {
        // Fills the cache as soon as this component loads, before any Start method reads it.
        globalVariablesOb.UpdateTimeStamp();
    }

    public virtual void Main()
    {
        // With vSyncCount 0 the vertical sync setting no longer overrides targetFrameRate, so the
        // 30 fps target applies. A sleepTimeout of -1 is Unity's value for never letting the
        // screen dim.
        UnityEngine.QualitySettings.vSyncCount = 0;
        UnityEngine.Application.targetFrameRate = 30;
        UnityEngine.Screen.sleepTimeout = -1;
    }
}

/*
 * Each time this object loads, passes the Animator the number of earlier main room visits and then
 * counts this visit in the shared static counter.
 */
using UnityEngine;

[System.Serializable]
public class mainRoomScript : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static bool x;
    
    public virtual void Awake()
    {
        // The value is read before the increment, so the first visit in a run passes 0.
        GetComponent<UnityEngine.Animator>().SetInteger("mainRoomVisits", globalVariablesOb.mainRoomVisits);
        globalVariablesOb.mainRoomVisits++;
    }

    public virtual void Main()
    {
    }
}

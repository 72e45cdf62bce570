/*
 * Writes a fixed message to the Unity console when this object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class onSceneLeave : UnityEngine.MonoBehaviour
{
    public virtual void OnDestroy()
    {
        UnityEngine.Debug.Log("hhhhlllllllll");
    }

    public virtual void Main()
    {
    }
}

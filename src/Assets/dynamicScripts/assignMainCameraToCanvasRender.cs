/*
 * Sets the Canvas on this object to render with the scene's main camera when the object starts.
 */
using UnityEngine;

[System.Serializable]
public class assignMainCameraToCanvasRender : UnityEngine.MonoBehaviour
{
    private UnityEngine.Canvas canvas;
    
    public virtual void Start()
    {
        canvas = GetComponent<UnityEngine.Canvas>();
        canvas.worldCamera = UnityEngine.Camera.main;
    }

    public virtual void Main()
    {
    }
}

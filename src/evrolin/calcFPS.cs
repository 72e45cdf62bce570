/*
 * Shows the frame rate in this object's Text. It counts frames and elapsed time until just past
 * calculationInterval seconds, then displays the average and starts counting again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class calcFPS : MonoBehaviour
{
    public float calculationInterval;
    private float timing;
    private int count;
    private Text myTextComp;

    public calcFPS()
    {
        this.calculationInterval = 0.5f;
    }

    public virtual void Start()
    {
        this.timing = 0f;
        this.count = 0;
        this.myTextComp = GetComponent<Text>();
    }

    public virtual void Update()
    {
        this.timing += Time.deltaTime;
        this.count++;

        // Update is the only place that writes the text, so it changes about every half second and
        // not every frame.
        if (this.timing > this.calculationInterval)
        {
            // Frames divided by elapsed seconds: 30 frames over 0.52 s gives about 57.7, which is
            // shown as an integer.
            float fps = this.count / this.timing;
            this.myTextComp.text = (UnityBuiltins.parseInt(fps) + " FPS");
            this.timing = 0f;
            this.count = 0;
        }
    }

    public virtual void Main()
    {
    }
}

/*
 * Plays the assigned sound when anything enters this trigger, unless that sound is already
 * playing.
 */
using System;
using UnityEngine;

[Serializable]
public class booSound : MonoBehaviour
{
    public AudioSource cr;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (!cr.isPlaying)
        {
            cr.Play();
        }
    }

    public virtual void Main()
    {
    }
}

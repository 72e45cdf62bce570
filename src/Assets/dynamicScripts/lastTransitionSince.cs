/*
 * Feeds an Animator float parameter with the seconds since the base layer was last in a
 * transition, updated every frame.
 */
using UnityEngine;

[System.Serializable]
public class lastTransitionSince : UnityEngine.MonoBehaviour
{
    private UnityEngine.Animator anim;
    private float sinceLastTransition = 0;
    
    public virtual void Start()
    {
        anim = GetComponent<UnityEngine.Animator>();
    }

    public virtual void Update()
    {
        // While layer 0 is transitioning, the counter is reset and then receives only this frame's
        // deltaTime, so the parameter stays near zero until the transition ends.
        if (anim.IsInTransition(0))
            sinceLastTransition = 0;
        sinceLastTransition += UnityEngine.Time.deltaTime;
        anim.SetFloat("lastTransitionSince", sinceLastTransition);
    }

    public virtual void Main()
    {
    }
}

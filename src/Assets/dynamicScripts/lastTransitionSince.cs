using UnityEngine;

[System.Serializable]
public class lastTransitionSince : UnityEngine.MonoBehaviour
{
    private UnityEngine.Animator anim;
    private float dn = 0;
    
    public virtual void Start()
    {
        anim = ((UnityEngine.Component)this).GetComponent<UnityEngine.Animator>();
    }

    public virtual void Update()
    {
        if (anim.IsInTransition(0))
            dn = 0;
        dn += UnityEngine.Time.deltaTime;
        anim.SetFloat("lastTransitionSince", dn);
    }

    public virtual void Main()
    {
    }
}

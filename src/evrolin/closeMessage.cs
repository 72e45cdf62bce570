/*
 * Hides or shows its own GameObject when called, for example from a UI button.
 */
using System;
using UnityEngine;

[Serializable]
public class closeMessage : MonoBehaviour
{
    public closeMessage()
    {
    }

    public virtual void closeMe()
    {
        gameObject.SetActive(false);
    }

    public virtual void showMe()
    {
        gameObject.SetActive(true);
    }

    public virtual void Main()
    {
    }
}

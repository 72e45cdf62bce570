/*
 * Switches this Image among three sprites. While waitingForNextClick is false, every method shows
 * the disabled sprite. Otherwise changeSpriteToAlternative shows the alternative sprite, and the
 * other two methods restore the sprite captured in Start. prayer.Update keeps the flag current by
 * calling setWaitingForNextClick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[Serializable]
public class changePrayNextSprite : MonoBehaviour
{
    private Image imageComp;
    private Sprite originalSprite;
    public Sprite alternativeSprite;
    public Sprite disabledSprite;
    private EventSystem EventSystem;

    private bool waitingForNextClick;

    public virtual void Start()
    {
        this.imageComp = GetComponent<Image>();
        // Taken in Start, so whatever sprite the Image has at Start is the one that gets restored.
        this.originalSprite = this.imageComp.sprite;
    }

    public virtual void changeSpriteToAlternative()
    {
        if (!this.waitingForNextClick)
        {
            this.imageComp.sprite = this.disabledSprite;
        }
        else
        {
            this.imageComp.sprite = this.alternativeSprite;
        }
    }

    public virtual void changeSpriteBackToOriginal()
    {
        if (!this.waitingForNextClick)
        {
            this.imageComp.sprite = this.disabledSprite;
        }
        else
        {
            this.imageComp.sprite = this.originalSprite;
        }
    }

    public virtual void setWaitingForNextClick(bool status)
    {
        // Stores the flag and updates the sprite straight away, so the button shows its new state
        // without waiting for a pointer event.
        this.waitingForNextClick = status;

        if (!this.waitingForNextClick)
        {
            this.imageComp.sprite = this.disabledSprite;
        }
        else
        {
            this.imageComp.sprite = this.originalSprite;
        }
    }

    public virtual void Main()
    {
    }
}

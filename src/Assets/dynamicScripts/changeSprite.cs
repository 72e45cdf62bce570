/*
 * Swaps the Image on the same object between two sprites: the one it had at Awake and an
 * assignable alternative. Both sprites can be replaced at runtime, and replacing the original also
 * shows it right away.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class changeSprite : UnityEngine.MonoBehaviour
{
    private UnityEngine.UI.Image imageComp;
    private UnityEngine.Sprite originalSprite;
    public UnityEngine.Sprite alternativeSprite;
    private UnityEngine.EventSystems.EventSystem EventSystem;
    
    public virtual void Awake()
    {
        // Caching happens in Awake, so other components can call these methods from their own
        // Start.
        imageComp = GetComponent<UnityEngine.UI.Image>();
        originalSprite = imageComp.sprite;
    }

    public virtual void changeSpriteToAlternative()
    {
        imageComp.sprite = alternativeSprite;
    }

    public virtual void changeSpriteBackToOriginal()
    {
        imageComp.sprite = originalSprite;
    }

    /// <summary>
    /// Stores the new original sprite and shows it immediately, even if the alternative was
    /// showing.
    /// </summary>
    public virtual void changeOriginalImage(UnityEngine.Sprite newSprite)
    {
        originalSprite = newSprite;
        changeSpriteBackToOriginal();
    }

    /// <summary>
    /// Only stores the sprite; the Image keeps its current sprite until changeSpriteToAlternative
    /// is called.
    /// </summary>
    public virtual void changeAlternativeImage(UnityEngine.Sprite newSprite)
    {
        alternativeSprite = newSprite;
    }

    public virtual void Main()
    {
    }
}

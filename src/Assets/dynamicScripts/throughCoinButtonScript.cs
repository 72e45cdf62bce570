/*
 * Shows or hides the coin-throw button. The enabled state shows the Image with the sprite it had
 * at Start and turns the particles object on; the disabled state hides both. Start caches the
 * Image and begins in the disabled state.
 */
using UnityEngine;

[System.Serializable]
public class throughCoinButtonScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.Sprite disabledCoinSprite;
    private UnityEngine.UI.Image buttonImage;
    private UnityEngine.Sprite originalSprite;
    public UnityEngine.GameObject coinParticlesSystem;
    
    public virtual void Start()
    {
        buttonImage = GetComponent<UnityEngine.UI.Image>();
        originalSprite = buttonImage.sprite;
        // The switch methods use the Image cached here, so they must not be called before this
        // Start has run.
        switchToDisabled();
    }

    public virtual void switchToOriginal()
    {
        buttonImage.enabled = true;
        buttonImage.sprite = originalSprite;
        coinParticlesSystem.SetActive(true);
    }

    public virtual void switchToDisabled()
    {
        // The disabled sprite is assigned while the Image is hidden.
        buttonImage.enabled = false;
        buttonImage.sprite = disabledCoinSprite;
        coinParticlesSystem.SetActive(false);
    }

    public virtual void Main()
    {
    }
}

/*
 * When the object starts, reads an int from PlayerPrefs under a configurable key. If that value
 * has reached maxAttempts, it sets both sprites of the sibling changeSprite component to
 * disabledSprite, so the button looks disabled whichever state it shows.
 */
using UnityEngine;

[System.Serializable]
public class disableButtonIfDidPrefs : UnityEngine.MonoBehaviour
{
    public UnityEngine.Sprite disabledSprite;
    public string playerPrefsVariable;
    private changeSprite changeSpriteScript;
    public int maxAttempts = 1;
    
    public virtual void Awake()
    {
        // Fetched in Awake so the reference exists before Start uses it.
        changeSpriteScript = GetComponent<changeSprite>();
    }

    public virtual void Start()
    {
        if (UnityEngine.PlayerPrefs.HasKey(playerPrefsVariable))
        {
            // Example: with maxAttempts 1, a stored 1 or higher disables the button; a 0 or a
            // missing key leaves the sprites as they are.
            if (UnityEngine.PlayerPrefs.GetInt(playerPrefsVariable) >= maxAttempts)
            {
                changeSpriteScript.changeOriginalImage(disabledSprite);
                changeSpriteScript.changeAlternativeImage(disabledSprite);
            }
        }
    }

    public virtual void Main()
    {
    }
}

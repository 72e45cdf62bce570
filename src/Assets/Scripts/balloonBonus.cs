using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Shows up balloon bonuses (+10, +20, ...)
public class balloonBonus : MonoBehaviour {

    public Text text;
    public RectTransform rectTransform;

    public balloonBonus()
    {

    }

    // awake
    public void Awake () {
        text = GetComponentInChildren<Text>();
        rectTransform = gameObject.GetComponent<RectTransform>();
        // Starts hidden; it only appears through show().
        hide();
	}

    // set balloon bonus color 
    public void setColor(Color color)
    {
        text.color = color;
    }

    // Hide balloon bonus
    public void hide()
    { 
        gameObject.SetActive(false);
    }

    // Set balloon bonus position
    public void setPosition(Vector2 pos)
    {
        rectTransform.anchoredPosition = pos;
    }

    // call to show balloon bonus
    public void show(int value)
    {
        gameObject.SetActive(true);
        text.text = "+" + value;
        // Each call starts its own 3-second timer, so calling show again within 3 seconds still
        // hides at the first call's deadline.
        StartCoroutine(hideAfterWhile());
    }

    //hide bonus after while, after 3 seconds
    public IEnumerator hideAfterWhile()
    {
        yield return new WaitForSeconds(3);
        hide();
    }
}

/*
 * Drifts one UI cloud rightward at a speed tied to the game speed. When it passes the right edge,
 * it deactivates and asks balloonsUIClouds for another cloud.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class balloonsCloud : UnityEngine.MonoBehaviour
{
    public UnityEngine.RectTransform rectTransform;
    private float speed;
    private int width;
    private int height;

    public void Awake()
    {
        rectTransform = GetComponent<UnityEngine.RectTransform>();

        width = ((int)rectTransform.sizeDelta.x);
        height = ((int)rectTransform.sizeDelta.y);

        // Starts hidden, so a cloud appears only through initialize.
        this.gameObject.SetActive(false);
    }

    public void Update()
    {
        UnityEngine.Vector2 position = rectTransform.anchoredPosition;
        position.x = rectTransform.anchoredPosition.x + speed * UnityEngine.Time.deltaTime;
        rectTransform.anchoredPosition = position;

        // 100 units past the screen width ensures the cloud is fully off screen before it is
        // recycled.
        if (rectTransform.anchoredPosition.x > UnityEngine.Screen.width + 100)
        {
            hide();
        }

    }

    public void initialize()
    {
        this.rectTransform.localScale = UnityEngine.Vector3.one;
        this.speed = (balloons.Instance.gameSpeed / 5);

        // Falls back when gameSpeed is still 0, for example when clouds are shown before initGame
        // copies initialGameSpeed into it.
        if (speed == 0) speed = balloons.Instance.initialGameSpeed / 5;

        // Up to plus or minus 20 percent jitter. A gameSpeed of 60 gives a base of 12, so the
        // speed ranges from 9.6 to 14.4.
        this.speed += UnityEngine.Random.Range(-speed / 5, speed / 5);

        UnityEngine.Vector2 position = rectTransform.anchoredPosition;
        // Starts between one and one and a half cloud widths left of the anchor.
        position.x = UnityEngine.Random.Range(-width * 1.5f, -width);
        rectTransform.anchoredPosition = position;

        position = rectTransform.anchoredPosition;
        position.y = UnityEngine.Random.Range(-650, 100);
        rectTransform.anchoredPosition = position;

        UnityEngine.Vector3 position3D = rectTransform.anchoredPosition3D;
        position3D.z = 0;
        rectTransform.anchoredPosition3D = position3D;
        this.gameObject.SetActive(true);
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
        // Deactivates before requesting the next cloud, so the request runs after this cloud is
        // already marked inactive.
        balloonsUIClouds.Instance.showCloud();
    }
}

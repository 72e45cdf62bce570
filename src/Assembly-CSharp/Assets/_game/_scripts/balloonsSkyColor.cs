/*
 * Slowly shifts the colour of the Image on the same GameObject around a fixed ring of colours,
 * blending each one into the next. Awake sets the static Instance, gets the Image, loads the ten
 * colours and calls restart. Update then advances the blend every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

[Serializable]
public class balloonsSkyColor : MonoBehaviour
{
    public List<Color> colorsList;
    public Image skyColorObject;
    public float speed;
    public int lastColorIndex;
    public float step;

    [NonSerialized]
    public static balloonsSkyColor Instance;

    public balloonsSkyColor() => colorsList = new List<Color>();

    public void Awake()
    {
        Instance = this;
        this.skyColorObject = this.gameObject.GetComponent<Image>();
        fillColors();
        restart();
    }
    public void restart()
    {
        this.step = 0;
        this.lastColorIndex = 0;
        this.speed = 0.05f;
    }
    public void Update()
    {
        Color first = this.colorsList[this.lastColorIndex];
        Color second;
        if (this.lastColorIndex < this.colorsList.Count - 1)
            second = this.colorsList[this.lastColorIndex + 1];
        else
            second = this.colorsList[0];

        this.skyColorObject.color = Color.Lerp(first, second, step);

        // At speed 0.05, step grows by 0.05 per second, so each blend takes about 20 seconds and
        // the full ring about 200. Once step passes 1 it resets to 0 and the index moves on,
        // wrapping to 0 after the last colour.
        this.step += this.speed * Time.deltaTime;
        if (this.step <= 1)
            return;
        this.step = 0;
        ++this.lastColorIndex;
        if (this.lastColorIndex < this.colorsList.Count)
            return;
        this.lastColorIndex = 0;

    }

    public void fillColors()
    {
        colorsList.Add(HexToColor("b0f9ff"));
        colorsList.Add(HexToColor("b3ffe6"));
        colorsList.Add(HexToColor("b0daff"));
        colorsList.Add(HexToColor("bfffb6"));
        colorsList.Add(HexToColor("e2ffb8"));
        colorsList.Add(HexToColor("fffcbb"));
        colorsList.Add(HexToColor("ffe3bb"));
        colorsList.Add(HexToColor("ffcdbb"));
        colorsList.Add(HexToColor("ffbbbb"));
        colorsList.Add(HexToColor("aebcff"));

    }
    /// <summary>
    /// Reads three hex digit pairs as red, green and blue with alpha fixed at 255; the string must
    /// start with six hex digits and no leading #.
    /// </summary>
    public Color HexToColor(string hex)
    {
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, byte.MaxValue);
    }

}

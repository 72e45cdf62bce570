/*
 * Holds one group of balloons: a min and a max, the list of items, a text and a color. Each setter
 * returns the same object, so a pattern is built by chaining, e.g. new
 * balloonPattern().setMin(1).setMax(3).addBalloon(item), and items starts as an empty list.
 */
using System.Collections.Generic;

// A group of balloons that appear together
[System.Serializable]
public class balloonPattern
{
    public int min;
    public int max;
    public List<balloonPatternItem> items = new List<balloonPatternItem>();
    public string text;
    public string color;

    public virtual balloonPattern setMin(int value)
    {
        min = value;
        return this;
    }

    public virtual balloonPattern setMax(int value)
    {
        max = value;
        return this;
    }

    public virtual balloonPattern addBalloon(balloonPatternItem item)
    {
        items.Add(item);
        return this;
    }

    public virtual balloonPattern setText(string value)
    {
        text = value;
        return this;
    }

    public virtual balloonPattern setColor(string value)
    {
        color = value;
        return this;
    }

    public virtual string getText()
    {
        return text;
    }

    public virtual string getColor()
    {
        return color;
    }
}

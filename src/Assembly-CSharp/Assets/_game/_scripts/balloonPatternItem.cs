/*
 * Describes one balloon of a pattern: whether it takes the current colour, its speed factor, lane,
 * start depth, delay, feature flag, chance to appear and text. Each set method returns the same
 * item, so settings chain, as in new
 * balloonPatternItem(true).setPosition(balloonPosition.Lane2).setDelay(1).
 */
using UnityEngine;

// One balloon of a balloonPattern
[System.Serializable]
public class balloonPatternItem
{
    public bool isCurrentColor;
    /// <summary>
    /// Defaults: speed factor 1, top depth and a 100 percent chance.
    /// </summary>
    public float relativeSpeed = 1;
    public balloonPosition position;
    public balloonVerticalPosition verticalPosition = balloonVerticalPosition.top;
    public float delay;
    public bool isFeature;
    public int probability = 100;
    public string text;

    public balloonPatternItem(bool isCurrentColor)
    {
        this.isCurrentColor = isCurrentColor;
    }

    public virtual balloonPatternItem setPosition(balloonPosition value)
    {
        position = value;
        return this;
    }

    public virtual balloonPatternItem setVerticalPosition(balloonVerticalPosition value)
    {
        verticalPosition = value;
        return this;
    }

    public virtual balloonPatternItem setRelativeSpeed(float value)
    {
        relativeSpeed = value;
        return this;
    }

    public virtual balloonPatternItem setDelay(float value)
    {
        delay = value;
        return this;
    }

    public virtual balloonPatternItem Feature()
    {
        isFeature = true;
        return this;
    }

    public virtual balloonPatternItem setProbability(int percent)
    {
        probability = percent;
        return this;
    }

    public virtual balloonPatternItem setText(string value)
    {
        text = value;
        return this;
    }

    public virtual balloonPatternItem setCurrentColor(bool value)
    {
        isCurrentColor = value;
        return this;
    }

    public virtual balloonPosition getPosition()
    {
        return position;
    }

    public virtual balloonVerticalPosition getVerticalPosition()
    {
        return verticalPosition;
    }

    public virtual float getDelay()
    {
        return delay;
    }

    public virtual bool getIsFeature()
    {
        return isFeature;
    }

    public virtual string getText()
    {
        return text;
    }

    public virtual bool hasProbabilityToShow()
    {
        // Random.Range with ints draws 0 to 99, so probability 100 always passes, 0 never does,
        // and 30 passes for 30 of the 100 draws.
        return Random.Range(0, 100) < probability;
    }
}

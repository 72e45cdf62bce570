/// <summary>
/// Lane across the canvas; balloon.setPosition turns index 0–4 into x.
/// </summary>
public enum balloonPosition
{
    Lane1,
    Lane2,
    Lane3,
    Lane4,
    Lane5
}

/// <summary>
/// Start depth: balloon.setPosition puts index 0–2 one to three heights below.
/// </summary>
public enum balloonVerticalPosition
{
    top,
    middle,
    bottom
}

/// <summary>
/// Style of a catalogued clothing item; each style has one item.
/// </summary>
public enum clothsStyles
{
    islamic,
    trousers,
    neat
}

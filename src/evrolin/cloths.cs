/// <summary>
/// A clothing item of goodsManager's catalogue: its name and style.
/// </summary>
public class cloths
{
    public string name;
    public clothsStyles style;

    public cloths(string name, clothsStyles style)
    {
        this.name = name;
        this.style = style;
    }
}

/// <summary>
/// A food of goodsManager.foodsCatalogue: its name and type.
/// </summary>
public class food
{
    public string name;
    public foodTypes type;

    public food(string name, foodTypes type)
    {
        this.name = name;
        this.type = type;
    }
}

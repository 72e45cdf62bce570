/// <summary>
/// A static count of bought foods; putFoodsOnClosetRows picks cart spots by it.
/// </summary>
public class foodsCheckout
{
    public static int boughtFoods;
}

/// <summary>
/// Type of a catalogued food: apple and banana are fruits.
/// </summary>
public enum foodTypes
{
    fruits,
    bakery,
    dairy
}

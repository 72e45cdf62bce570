/*
 * Holds the static clothes and foods catalogues and looks a good up by name; NotEnoughFunds is the
 * message object that a scene assigns.
 */
using System;
using UnityEngine;

[Serializable]
public class goodsManager : MonoBehaviour
{
    public GameObject NotEnoughFunds;

    public static cloths[] clothsCatalogue = new cloths[]
    {
        new cloths("thobe", clothsStyles.islamic),
        new cloths("jeans", clothsStyles.trousers),
        new cloths("suit", clothsStyles.neat)
    };

    public static food[] foodsCatalogue = new food[]
    {
        new food("apple", foodTypes.fruits),
        new food("banana", foodTypes.fruits),
        new food("bread", foodTypes.bakery),
        new food("milk", foodTypes.dairy)
    };

    /// <summary>
    /// Clothes are searched first, so a name found in both lists gives its cloths; an unknown name
    /// gives null, and callers test the returned type.
    /// </summary>
    public static object getDefineGoodObject(string name)
    {
        foreach (cloths cloth in clothsCatalogue)
        {
            if (cloth.name == name)
            {
                return cloth;
            }
        }

        foreach (food item in foodsCatalogue)
        {
            if (item.name == name)
            {
                return item;
            }
        }

        return null;
    }
}

/*
 * Uses cart spots in turn: with three spots, bought counts 3 and 4 pick spots 0 and 1.
 */
using System;
using UnityEngine;

[Serializable]
public class putFoodsOnClosetRows : MonoBehaviour
{
    public GameObject[] cartDestinations;

    public virtual GameObject getBestCartDestination()
    {
        return this.cartDestinations[foodsCheckout.boughtFoods % this.cartDestinations.Length];
    }
}

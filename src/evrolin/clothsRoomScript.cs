/*
 * When a cloth is chosen, the greeting callback moves to the store level, and it ignores its int
 * argument.
 */
using System;
using UnityEngine;

[Serializable]
public class clothsRoomScript : MonoBehaviour
{
    public switchScene switchSceneScript;

    public clothsRoomScript()
    {
    }

    public virtual void AfterClothChooseGreatings(int x)
    {
        switchSceneScript.goToStoreLevel();
    }

    public virtual void Main()
    {
    }
}

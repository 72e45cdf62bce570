using System;
using UnityEngine;

[Serializable]
public class draggableFood : MonoBehaviour
{
    public string foodName;
    public int count;

    public virtual void eat()
    {
        if (this.count > 0)
        {
            this.count--;
            playerPrefs.eatFoodItem(this.foodName);
            kitchenRoomScript.Instance.eatenFood++;
        }

        if (this.count == 0)
        {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Runs in Awake and creates one prefab copy under this object for each saved food entry, placing
 * the copies in a row from left to right. Each copy's draggable child gets that food's sprite,
 * name and count.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class addSavedFoodsInside : MonoBehaviour
{
    public GameObject foodPrefab;
    public float leftOffset;

    public addSavedFoodsInside()
    {
        this.leftOffset = 150f;
    }

    public virtual void Awake()
    {
        Hashtable foodsHolder = playerPrefs.getMyFood();

        // Position index: an entry is placed at x = leftOffset * i, so with the default 150 the
        // third entry lands at 300.
        var i = 0;
        // Hashtable enumeration has no defined order, so the order of foods on screen can differ
        // from the order they were saved in.
        foreach (DictionaryEntry item in foodsHolder)
        {
            var foodName = (string) item.Key;
            int foodCount = (int) item.Value;
            GameObject ob = Instantiate(this.foodPrefab, Vector3.zero, Quaternion.identity);
            // With false, the copy keeps its prefab-local layout under the new parent instead of
            // keeping its world placement.
            ob.transform.SetParent(gameObject.transform, false);
            float newLeftPos = this.leftOffset * i;
            Vector2 pos = ob.GetComponent<RectTransform>().anchoredPosition;
            pos.x = newLeftPos;
            ob.GetComponent<RectTransform>().anchoredPosition = pos;

            // now I will find child of type food
            foreach (Transform child in ob.transform)
            {
                // Only children tagged draggableFood get the sprite and data. Other children stay
                // as they are in the prefab.
                if (child.gameObject.tag == "draggableFood")
                {
                    child.GetComponent<Image>().sprite =
                        (Sprite) Resources.Load("goods/food/" + foodName, typeof(Sprite));
                    draggableFood draggableFoodObj = child.GetComponent<draggableFood>();
                    draggableFoodObj.foodName = foodName;
                    draggableFoodObj.count = foodCount;
                }
            }

            i++;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}

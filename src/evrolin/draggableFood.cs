/*
 * Drags a kitchen food piece and feeds it to the child, one portion of count per eat.
 */
using System;
using UnityEngine;

[Serializable]
public class draggableFood : MonoBehaviour
{
    public string foodName;
    public int count;
    private bool isDragged;
    private Vector3 place;

    // Pressed, the piece follows the pointer; released on the child (kitchenRoomScript.Player) it is eaten, and goes back to its place.
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0) && RectTransformUtility.RectangleContainsScreenPoint(GetComponent<RectTransform>(), Input.mousePosition))
        {
            this.isDragged = true;
            // Saved at the press so the piece returns there wherever it is dropped.
            this.place = transform.position;
        }

        if (this.isDragged && Input.GetMouseButton(0))
        {
            transform.position = Input.mousePosition;
        }

        if (this.isDragged && Input.GetMouseButtonUp(0))
        {
            this.isDragged = false;
            transform.position = this.place;
            RaycastHit hit;
            // The ray follows the pointer, not the piece, which is already back in place;
            // IsChildOf also accepts the child's own transform.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform.IsChildOf(kitchenRoomScript.Player.transform))
            {
                this.eat();
            }
        }
    }

    public virtual void eat()
    {
        // With count 1, one portion is eaten, count becomes 0 and the piece hides; with count 0
        // nothing is eaten and the piece just hides.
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

/*
 * Shows a short-lived copy of a balloon. actLikeOriginal copies the balloon's position, rotation
 * and color, and initialize shows the copy at full scale. After 0.1 seconds it hides again and
 * returns to (0, -300).
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class bombedBalloon : MonoBehaviour{
  public RectTransform rectTransform;
  public Image balloonStyleObject;
  public virtual void Awake(){
    rectTransform = gameObject.GetComponent<RectTransform>();
    // Needs a child named "Style" with an Image component; hide runs at once, so the copy starts
    // inactive.
    balloonStyleObject = gameObject.transform.Find("Style").GetComponent<Image>();
    hide();
  }
  public virtual void actLikeOriginal(balloon balloon){
    Vector2 anchoredPosition = rectTransform.anchoredPosition;
    anchoredPosition.x = balloon.rectTransform.anchoredPosition.x;
    anchoredPosition.y = balloon.rectTransform.anchoredPosition.y;
    rectTransform.anchoredPosition = anchoredPosition;

    Quaternion rotation = rectTransform.rotation;
    // Only z and w are copied, which is enough for a rotation about the z axis; x and y keep this
    // object's own values.
    rotation.z = balloon.rectTransform.rotation.z;
    rotation.w = balloon.rectTransform.rotation.w;
    rectTransform.rotation = rotation;

    balloonStyleObject.color = balloon.balloonStyleObject.color;
  }

  public virtual IEnumerator hideAfterWhile(){
    yield return new WaitForSeconds(0.1f);
    hide();
  }

  public virtual void initialize(){
    rectTransform.localScale = new Vector3(1,1,1);
    // Activated before starting the coroutine, because Unity cannot start a coroutine on an
    // inactive object.
    gameObject.SetActive(true);
    StartCoroutine(hideAfterWhile());
  }

  public virtual void hide(){
    gameObject.SetActive(false);
    resetPosition();
  }
  public virtual void resetPosition(){
    Vector2 anchoredPosition = rectTransform.anchoredPosition;
    anchoredPosition.x = 0;
    anchoredPosition.y = -300;
    rectTransform.anchoredPosition = anchoredPosition;
  }
}

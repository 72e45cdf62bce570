/*
 * One pooled balloon of the balloons game. Awake caches its Style and Shape images, an optional
 * Text and its balloonMovement, then hides it. The game sets its colour, text, safety, feature,
 * speed and delay through chained setters, places it with setPosition and shows it with
 * initialize. A click either fires its feature, or hands it to a bombed copy and reports a right
 * or wrong colour to balloons.Instance; either way the balloon is hidden again.
 */
using UnityEngine;
using UnityEngine.UI;

// One balloon of the pool: its look, its lane and what a click on it does
[System.Serializable]
public class balloon : MonoBehaviour {
	public RectTransform rectTransform;
	public Image balloonStyleObject;
	public Image balloonShapeObject;
	public Text balloonTextObject; // null where the balloon has no Text
	public balloonMovement balloonMovement;
	public string colorName;
	public bool isSafe;
	public bool canPassAbove;
	public bool isFeature;
	public float delay;

	public virtual void Awake(){
		rectTransform = gameObject.GetComponent<RectTransform>();
		balloonStyleObject = gameObject.transform.Find("Style").GetComponent<Image>();
		balloonShapeObject = gameObject.transform.Find("Shape").GetComponent<Image>();
		balloonTextObject = GetComponentInChildren<Text>();
		balloonMovement = GetComponent<balloonMovement>();
		// Starts hidden; only initialize shows it.
		hide();
	}

	public virtual balloon setColor(string name){
		colorName = name;
		balloonStyleObject.color = balloons.Instance.getRGBColorByName(name);
		if(balloonTextObject != null){
			balloonTextObject.color = balloons.Instance.getBalloonColor(name).getTextColor();
		}
		return this;
	}

	public virtual balloon setColorAsWhite(){
		// Alpha becomes 1 too, so any setAlpha must come after this call.
		balloonStyleObject.color = new Color(1, 1, 1);
		return this;
	}

	public virtual balloon setAlpha(float a){
		Color color = balloonStyleObject.color;
		color.a = a;
		balloonStyleObject.color = color;
		return this;
	}

	public virtual balloon setText(string text){
		if(balloonTextObject != null){
			balloonTextObject.text = text;
		}
		return this;
	}

	public virtual balloon setIsSafe(bool val){
		isSafe = val;
		return this;
	}

	public virtual balloon setCanPassAbove(bool val){
		canPassAbove = val;
		return this;
	}

	public virtual balloon setIsFeature(bool val){
		isFeature = val;
		return this;
	}

	public virtual bool getIsFeature(){
		return isFeature;
	}

	public virtual balloon setSpeed(float speed){
		balloonMovement.setSpeed(speed);
		return this;
	}

	public virtual float getSpeed(){
		return balloonMovement.getSpeed();
	}

	public virtual balloon setDelay(float seconds){
		delay = seconds;
		return this;
	}

	public virtual void initialize(){
		rectTransform.localScale = new Vector3(1, 1, 1);
		rectTransform.rotation = Quaternion.identity;
		// Activated before StartCoroutine, which refuses an inactive object.
		gameObject.SetActive(true);
		if(delay > 0){
			StartCoroutine(balloonMovement.StartMovingAfterWhile(delay));
		} else {
			balloonMovement.canMove = true; // a pooled balloon may have been hidden during an earlier delay
		}
		if(isFeature){
			GetComponent<featureBalloon>().setRandomType();
		} else {
			// Ordinary balloons are passed to every active feature, so a running feature sees each
			// new balloon.
			foreach(balloon_feature feature in balloons.Instance.activeFeatures){
				feature.onNewBalloonAppeared(this);
			}
		}
	}

	// five lanes across the canvas; top, middle and bottom start one, two or three balloon heights below its bottom edge
	public virtual void setPosition(balloonPosition position, balloonVerticalPosition verticalPosition){
		float canvasWidth = transform.parent.GetComponent<RectTransform>().sizeDelta.x;
		float laneWidth = canvasWidth / 5;
		// With a canvas 800 wide the lane is 160: Lane3 (index 2) gives x = -400 + 160 × 2.5 = 0,
		// and a 100-high balloon at middle gets y = -200.
		float x = -canvasWidth / 2 + laneWidth * ((int)position + 0.5f);
		float y = -rectTransform.sizeDelta.y * ((int)verticalPosition + 1);
		rectTransform.anchoredPosition = new Vector2(x, y);
	}

	public virtual void clickedOnBalloon(){
		if(isFeature){
			GetComponent<featureBalloon>().activateFeature();
			balloons.Instance.FeatureSound();
		} else {
			bombedBalloon bombed = balloons.Instance.getBombedBalloon();
			// Handed this balloon while it is still active, before hide below.
			bombed.actLikeOriginal(this);
			bombed.initialize();
			// Only a safe balloon counts as the right colour and plays a pop; a feature balloon
			// counts neither way.
			if(isSafe){
				balloons.Instance.clickedOnRightColor();
				balloons.Instance.PopSound();
			} else {
				balloons.Instance.clickedOnWrongColor();
			}
		}
		hide();
	}

	public virtual void hide(){
		gameObject.SetActive(false);
	}
}

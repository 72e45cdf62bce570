/*
 * Feature that turns every balloon into the current color, marks it safe and able to pass the top,
 * and shows "x" on it. It doubles the game speed while active and halves it again when it
 * deactivates after four new patterns.
 */
using UnityEngine;

public class all_current_color : balloon_feature {
	// Balloons will all be current color for only a number of patterns
	private int patternsCount = 0;
	
	public override void onActivate(){
		// Only active balloons are changed; balloons that appear later are handled by
		// onNewBalloonAppeared.
		foreach(balloon balloon in balloons.Instance.balloonsList){
			if(balloon.gameObject.active){
				balloon
					.setColor(balloons.Instance.getCurrentColorName())
					.setIsSafe(true)
					.setCanPassAbove(true);
				if(balloon.balloonTextObject != null){
					balloon.balloonTextObject.text = "x";
				}
			}
		}
		// Undone by the division in onDeactivate, so the speed returns to its value before
		// activation.
		balloons.Instance.gameSpeed *= 2;
	}
	public override void onNewPattern(){
		patternsCount++;
		// Counts patterns started after activation; the fourth one ends the feature.
		if(patternsCount>=4){
			Debug.Log("patternsCount="+patternsCount+", time to deactivate");
			deactivate();
		}
	}
	public override void onNewBalloonAppeared(balloon balloon){
		balloon
			.setColor(balloons.Instance.getCurrentColorName())
			.setIsSafe(true)
			.setCanPassAbove(true);
		if(balloon.balloonTextObject != null){
			balloon.balloonTextObject.text = "x";
		}
	}

	public override void onDeactivate(){
		balloons.Instance.gameSpeed /= 2;
	}

	public override Sprite getSprite(){
		if(sprite == null){
			sprite = Resources.Load<Sprite>("Balloons/Features/all_current_color");
		}
		return sprite;
	}
}

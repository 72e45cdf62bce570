/*
 * One-shot feature that removes one error, never going below zero, and updates the errors UI.
 */
using UnityEngine;

public class balloons_health : balloon_feature {

	public override void onActivate(){
		if(balloons.Instance.errors>0){
			balloons.Instance.errors --;
			balloons.Instance.updateErrorsSpriteUI();
		}

		// Removed right away, so it stays in the active list for no time at all.
		deactivate();
	}
	public override Sprite getSprite () {
		if(sprite == null){
			sprite = Resources.Load<Sprite>("Balloons/Features/balloons_health");
			Debug.Log(sprite);
		}
		return sprite;
	}
}

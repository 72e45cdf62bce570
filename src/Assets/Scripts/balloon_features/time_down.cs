/*
 * One-shot feature that lowers the game speed by 12% and slows each active balloon by 1.5 times
 * that amount.
 */
using UnityEngine;

public class time_down : balloon_feature {
	public override void onActivate(){
		// Example: gameSpeed 100 gives change 12, so gameSpeed becomes 88 and a balloon at speed
		// 100 drops to 82.
		float change = balloons.Instance.gameSpeed*(0.12f);
		balloons.Instance.gameSpeed -= change;
		foreach(balloon balloon in balloons.Instance.balloonsList){
			if(balloon.gameObject.active){
				balloon.setSpeed(balloon.getSpeed() - change*1.5f);
			}
		}
		deactivate();
	}
	public override Sprite getSprite () {
		if(sprite == null){
			sprite = Resources.Load<Sprite>("Balloons/Features/time");
			Debug.Log(sprite);
		}
		return sprite;
	}
}

/*
 * Base class for balloon features: it registers a feature in the active list, shows its sprite on
 * a balloon, and removes it again. Subclasses override the on* hooks and getSprite.
 */
using UnityEngine;

public class balloon_feature {
	public balloon balloonScript;
	public Sprite sprite;

	/// <summary>
	/// The feature is pushed to the active list before onActivate, so a subclass that calls
	/// deactivate inside onActivate finds and removes itself.
	/// </summary>
	public void activateFeature(){
		balloons.Instance.activeFeatures.push(this);
		Debug.Log(this);
		balloons.Instance.GotFeature();
		onActivate();
	}

	public void show () {
		balloonScript.balloonShapeObject.sprite = getSprite();
		onShow();
	}

	public virtual void onShow () {
		
	}

	public virtual void onActivate(){

	}

	public void setBalloonScript(balloon val){
		balloonScript = val;
	}

	/// <summary>
	/// Found by reference; onDeactivate runs only if present, so a second call does nothing.
	/// </summary>
	public void deactivate(){
		int found = -1;
		for(int i = 0; i < balloons.Instance.activeFeatures.length; i++){
			balloon_feature feature = (balloon_feature)balloons.Instance.activeFeatures[i];
			if(feature==this){
				found = i;
				break;
			}
		}
		if(found >=0){
			balloons.Instance.activeFeatures.RemoveAt(found);
			onDeactivate();
		}
	}
	public virtual void onDeactivate(){

	}
	public virtual void onNewBalloonAppeared(balloon balloon){

	}
	
	public virtual void onNewPattern(){
		
	}

	public virtual Sprite getSprite () {
		return null;
	}
}

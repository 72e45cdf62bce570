using UnityEngine;
using System.Collections;

// Every balloon has it's own movement
// Speed for balloons is setted in balloons.js following way: balloon.setSpeed(balloons.Instance.gameSpeed + balloons.Instance.speedOverhead*currentPattern);
public class balloonMovement : MonoBehaviour {
	
	public balloon balloonScript; //reference balloon.js
	public float speed;
	public bool canMove; //disable moving in some cases e.g stop balloon for N seconds (works on OnCollisionWith_3_stack)

	//init default values
	public balloonMovement()
	{
		speed = 50;
		canMove = true;
	}
	
	//init components on game start
	public virtual void Start()
	{
		// The balloon component must be on this same GameObject.
		balloonScript = GetComponent<balloon>();
	}
	
	//called <= 50 tiems a second
	public virtual void FixedUpdate()
	{
		if(canMove)
			move();
	}
	
	// Moving balloon up, change its y param
	public virtual void move()
	{
		float calculatedSpeed = speed * Time.deltaTime;

		if(!balloons.Instance.isPaused)
		{
			//stop moving balloons while game paused
			balloonScript.rectTransform.anchoredPosition = new Vector2(balloonScript.rectTransform.anchoredPosition.x, balloonScript.rectTransform.anchoredPosition.y + calculatedSpeed);
		}
	}
	
	// Setters, getters

	// Set speed
	public virtual void setSpeed(float speed)
	{
		this.speed = speed;
	}

	// Returns speed
	public virtual float getSpeed()
	{
		return speed;
	}

	//stop moving balloon after while (e.g after OnCollisionWith_3_stack on 3 stack balloon)	
	public virtual IEnumerator StartMovingAfterWhile(float val)
	{
		// Sets canMove back to true at the end even if other code cleared it meanwhile. Must be
		// started with StartCoroutine.
		canMove = false;
		yield return new WaitForSeconds(val);
		canMove = true;
	}
}

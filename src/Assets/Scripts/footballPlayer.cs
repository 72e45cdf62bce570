/*
 * Runs the shot loop for a football player and its ball. Update turns a press-and-hold on touch or
 * mouse into power while the ball is at rest. On release, shootToClickedPosition raycasts the
 * pointer to aim. shoot stores aim and power, swings the camera and fires the kick animation a
 * second later. OnTriggerEnter applies the force when the ball touches this object, and
 * restartGame resets everything and tallies the shot as a hit or a miss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Analytics;


public class footballPlayer : MonoBehaviour {

	private Rigidbody rb;
	private Animator anim;
	private bool isShooting = false;
	private bool preventPowerIncrease = false;
	private bool isShootHit;

	public float maxStrength = 100;
	public float minimumStrength = 50;
	private float speed;

	public Text speedUI;
	public Text powerUI;
	public Slider powerSliderUI;
	public playerPrefs playerPrefs;
	public targetsScript targetsScript;
	public GameObject ball;
	public Transform startingPoint;
	public Transform playerStartingPoint;
	private float movingSpeed;
	private int shootsCount = 0 ;
	private int successShootsCount = 0 ;
	private int wrongShootsCount = 0 ;
	private float timeFromLastShot = 0;



	//by time
	private float timeToFullPower =  1.5f ;
	private float currentPowerByTime = 0 ;


	private float currentPowerByMax = 0 ;

	private ballSounds ballSounds ;
	private bool keepCountingPowerTime = false ;
	private Vector3 shootingDirection;
	private float shootingPower;

	void Start () {
		rb = ball.GetComponent<Rigidbody>();
		ballSounds = ball.GetComponent<ballSounds>();
		anim = GetComponent<Animator> ();
		positionBallAndPlayer();
		AdMobAdsManager.requestAdsIfNeeded();
	}
	
	void Update () {
		speed = rb.velocity.magnitude;
		if (speedUI != null) speedUI.text = "Speed: " + Mathf.Round (speed * 100f) / 100f;

		// Input is read only while the ball's speed is exactly zero, so charging cannot start
		// during a shot.
		if (speed == 0) { //if ball is not moving


			switch ( SystemInfo.deviceType ){
				case DeviceType.Handheld:

					if ( Input.touchCount > 0 && ! preventPowerIncrease ) {

						// A touch that begins over a UI element does not start charging power.
						if ( Input.GetTouch(0).phase == TouchPhase.Began) if ( ! EventSystem.current.IsPointerOverGameObject( Input.GetTouch(0).fingerId ) ) keepCountingPowerTime = true ;

						if ( keepCountingPowerTime ) currentPowerByTime += Time.deltaTime ;

						currentPowerByTime = Mathf.Clamp(currentPowerByTime , 0 , timeToFullPower );

						//shoot
						if ( Input.GetTouch(0).phase == TouchPhase.Ended ){
							// Hold time maps linearly to strength: with the defaults, 0.9 s gives
							// 0.9 * 100 / 1.5 = 60, and holds of 1.5 s or more cap at maxStrength.
							currentPowerByMax = currentPowerByTime * maxStrength /  timeToFullPower  ;
							shootToClickedPosition( Input.GetTouch(0).position , currentPowerByMax );
							keepCountingPowerTime = false;
						}

					}
					

					break;
				case DeviceType.Desktop:

					if ( Input.GetMouseButton(0) && ! preventPowerIncrease && ! EventSystem.current.IsPointerOverGameObject() ) keepCountingPowerTime = true ;
					
					if ( keepCountingPowerTime ) currentPowerByTime += Time.deltaTime ;
					
					currentPowerByTime = Mathf.Clamp(currentPowerByTime , 0 , timeToFullPower );
					
					//shoot
					if ( Input.GetMouseButtonUp (0) ){
						currentPowerByMax = currentPowerByTime * maxStrength /  timeToFullPower  ;
						shootToClickedPosition( Input.mousePosition , currentPowerByMax );
						keepCountingPowerTime = false;
					}
					
					
					break;
			}




		}

		int power = (int) (currentPowerByTime * 100 / timeToFullPower);
		if (powerUI != null) powerUI.text = "Power: " + power;
		powerSliderUI.value = power;


		// movingSpeed, set to 0, 1 or 3 by the playerIs methods, walks the player forward in units
		// per second.
		transform.position = transform.position + ( transform.forward * movingSpeed * Time.deltaTime );

		// The timer runs only after the ball has been kicked at least once; shoot uses it to
		// reject a new shot within one second.
		if ( shootsCount != 0 ) timeFromLastShot += Time.deltaTime ;

	}

	public virtual  void  shootIsHit (){
		anim.SetTrigger ("shootIsHit");
		isShootHit = true;
	}


	public virtual  void  shootToClickedPosition ( Vector3 point , float power ){
		RaycastHit hit;
		// Strengths below minimumStrength (50 by default, so holds under 0.75 s) cancel the shot
		// and reset the charge. A ray that hits nothing leaves the charge as it is.
		if (power >= minimumStrength){
			
			int layerMask = LayerMask.GetMask("fireTrigger");
			
			Ray ray = Camera.main.ScreenPointToRay( point );
			if (Physics.Raycast( ray , out hit, Mathf.Infinity, layerMask)) {
				Vector3 directionVector = hit.point - ball.transform.position;
				shoot( directionVector , power );
			}
			
		}else abortCurrentShot();
	}

	public virtual  void  abortCurrentShot (){
		timeFromLastShot = 0 ;
		currentPowerByMax = 0;
		currentPowerByTime = 0;
		isShooting = false ;
		preventPowerIncrease = false;
	}

	public virtual  void  shoot ( Vector3 direction , float power ){
		isShootHit = false;
		direction.z = Mathf.Abs( direction.z );
		if ( shootsCount > 0 ){
			if (timeFromLastShot < 1) return ;
		}
		Camera.main.GetComponent<faceTheCharacter>().getBackToOriginal();
		shootingDirection = direction;
		shootingPower = power ;
		preventPowerIncrease = true;
		playerPrefs.increasePlayPercent(25);
		// The kick comes one second later through the shoot animation trigger; the force itself
		// waits for OnTriggerEnter.
		Invoke ("triggerShoot",1);
	}

	public virtual  void  triggerShoot (){
		anim.SetTrigger ("shoot");
	}

	public virtual  bool  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "ball"){
			// isShooting limits each shot to one force, since the ball may enter the trigger again
			// before restartGame clears the flag.
			if ( isShooting ) return false ;
			isShooting = true;
			var shootVector = shootingDirection.normalized;
			shootVector *= shootingPower;
			// This adds lift of a quarter of the power: at power 80 the unit aim is scaled to 80,
			// and 20 is added to y.
			shootVector.y += shootingPower/4;
			rb.AddForce (shootVector);
			shootsCount ++;
			timeFromLastShot= 0 ;
			ballSounds.ballShoot () ;
		}

		return false;
	}


	public  IEnumerator waitToStopTheBall(){
		while(true){
			yield return new WaitForSeconds(1);
			// Polls once per second and restarts when the ball has nearly stopped or more than
			// five seconds have passed since the kick.
			if ( speed < 0.15f || timeFromLastShot > 5 ) break;
		}
		restartGame();
	}

	public virtual  void  restartGame (){
		positionBallAndPlayer();
		rb.isKinematic = true;
		rb.velocity = Vector3.zero;
		rb.isKinematic = false;
		currentPowerByTime = 0 ;
		targetsScript.pickRandomPoint();
		isShooting = false;
		preventPowerIncrease = false;
		Camera.main.GetComponent<faceTheCharacter>().goToStartingNOW();
		// isShootHit is set by shootIsHit, which footballScoreHandler calls when its trigger is
		// entered. Each new shoot clears it.
		if ( isShootHit ) successShootsCount ++ ;
		else wrongShootsCount ++ ;
	}

	public virtual  void  positionBallAndPlayer (){
		ball.transform.position = startingPoint.position;
		ball.transform.rotation = Quaternion.identity;
		transform.position = playerStartingPoint.position;
		transform.rotation = playerStartingPoint.rotation;
	}

	public virtual  void  playerIsStanding (){
		movingSpeed = 0;
	}
	
	public virtual  void  playerIsWalking (){
		movingSpeed = 1;
	}
	
	public virtual  void  playerIsRuning (){
		movingSpeed = 3;
	}
	
	public virtual  void  backIsPressed (){
		OnBackIsPressed();
		GameObject.Find("sceneHandler").GetComponent<switchScene>().goToGameChooseLevel();
	}

	public virtual  void  OnBackIsPressed (){
		if ( shootsCount != 0 ){
			Dictionary<string,object> analyticsParams = new Dictionary<string, object>();
			analyticsParams.Add("count", shootsCount);
			analyticsParams.Add("success", successShootsCount);
			analyticsParams.Add("wrong",wrongShootsCount );
			Analytics.CustomEvent("football_result" , analyticsParams);
			AdMobAdsManager.showAdIfPossible();
		}
	}
	


	
}

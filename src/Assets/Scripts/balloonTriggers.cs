using UnityEngine;

// every balloon has children balloonTriggers GameObject. This object controls different events, e.g what happens after called OnTriggerExit2D or what happens when balloon passed above dash
public class balloonTriggers : MonoBehaviour {
	
	public balloon balloonScript; 
	public bool isClicking;	//Indicates if balloon is waiting after clicking. e.g from 100% to #*balloons.Instance.clicksToMassive% press sounds plays continously, and only then massive sound plays.
							//this param indicates if balloon is continously clicked
	
	//empty constructor
	public balloonTriggers()
	{

	}
	
	//init component
	public virtual void Start()
	{
		// Expects the balloon component on the parent object.
		balloonScript = transform.parent.GetComponent<balloon>();
	}

	// Not used
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
	}

	//Called when balloon reaches top
	public virtual void OnTriggerExit2D(Collider2D other)
	{
		// alert that the balloon exited and hide the balloon if it is above top boundary
		if(!balloonScript.canPassAbove)
			balloons.Instance.currentColorReachedTop();
		balloonScript.hide();
	}
}

/*
 * Moves targetShape onto a randomly chosen child of this object and shows it, once at start and on
 * each pickRandomPoint call.
 */
using UnityEngine;

public class targetsScript : MonoBehaviour {

	public GameObject targetShape;
	
	private int childsCount ;
	void Start () {
		targetShape.SetActive(false);
		childsCount = transform.childCount;
		pickRandomPoint();
	}

	public virtual  void  pickRandomPoint (){
		var rand = Random.Range(0,childsCount);
		targetShape.transform.position = transform.GetChild( rand ).transform.position ;
		targetShape.SetActive(true);
	}

	void Update () {
	
	}
}

using UnityEngine;

public class footballTargetRotate : MonoBehaviour {
	
	public int speed = 40;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins `speed` degrees per second around the object's own forward axis, independent of
		// frame rate.
		transform.Rotate (Vector3.forward * Time.deltaTime * speed);
	}
}

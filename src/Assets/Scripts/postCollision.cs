/*
 * Plays its AudioSource on each collision, louder for faster impacts: the volume is min(speed, 10)
 * / 15 of maxVolume, so at most two thirds.
 */
using UnityEngine;

public class postCollision : MonoBehaviour {

	private AudioSource aud ;
	public float maxVolume = 1;


	void Start () {
		aud  = GetComponent<AudioSource>();
	}

	void OnCollisionEnter( Collision collision ) {
		
		float relativeVelocity = collision.relativeVelocity.magnitude;
		relativeVelocity = Mathf.Clamp(relativeVelocity, 0f, 10f) / 15f;
		aud.volume = (relativeVelocity) * maxVolume;
		
		
		aud.Play();
		
	}
}

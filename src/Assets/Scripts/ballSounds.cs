/*
 * Plays shootClip through this object's AudioSource each time ballShoot is called.
 */
using UnityEngine;

public class ballSounds : MonoBehaviour {

	private AudioSource aud ;
	public AudioClip shootClip;


	void Start () {
		aud  = GetComponent<AudioSource>();
	}

	void Update () {

	}
	
	public virtual  void  ballShoot (){
		aud.clip = shootClip;
		aud.Play();
	}


}

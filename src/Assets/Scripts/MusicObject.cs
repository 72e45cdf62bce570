/*
 * Registers this object's AudioSource with AudioManager on Awake, which needs AudioManager's Awake
 * to have run first.
 */
using UnityEngine;

public class MusicObject : MonoBehaviour {

	public MusicObject()
	{
		
	}
	public void Awake () {
		AudioManager.AddMusicObject (GetComponent<AudioSource> ());
	}
}

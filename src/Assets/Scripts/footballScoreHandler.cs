/*
 * When any collider enters this trigger, it adds 3 to the score, plays both sounds, marks the
 * player's shot as hit and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class footballScoreHandler : MonoBehaviour {
	public playerPrefs playerPrefs;
	public AudioSource crowdGoalSound;
	public AudioSource coinSound;
	public footballPlayer player;

	void Start () {
	
	}

	void OnTriggerEnter (Collider other)
	{

		playerPrefs.updateScore(3);
		coinSound.Play();
		crowdGoalSound.Play();
		player.shootIsHit();
		gameObject.SetActive(false);
	}
}

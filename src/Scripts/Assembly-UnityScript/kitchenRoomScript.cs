/*
 * Kitchen scene controller that publishes itself through the static Player and Instance and asks
 * the ad manager to request ads. Back handling runs once. If food was eaten it plays the
 * after-eating duaa animation, and otherwise it calls AfterEatDuaaIsRead directly. That method may
 * show an ad and then loads the main room.
 */
using UnityEngine;

[System.Serializable]
public class kitchenRoomScript : MonoBehaviour
{
	[System.NonSerialized]
	public static GameObject Player;
	/// <summary>
	/// Never reset, so every later back press is ignored.
	/// </summary>
	private bool isProcessingBack = false;
	public AudioSource afterEatDuaa;
	public switchScene switchSceneScript;
	public int eatenFood = 0;
	[System.NonSerialized]
	public static kitchenRoomScript Instance;
	public virtual void Awake()
	{
		kitchenRoomScript.Player = this.gameObject;
		kitchenRoomScript.Instance = this;
		AdMobAdsManager.requestAdsIfNeeded();
	}
	public virtual void BackIsPressed()
	{
		if (!isProcessingBack)
		{
			isProcessingBack = true;
			if (eatenFood > 0)
			{
				this.GetComponent<Animator>().SetTrigger("readAfterEatDuaa");
			}
			else
			{
				this.AfterEatDuaaIsRead();
			}
		}
	}
	public virtual void AfterEatDuaaIsRead()
	{
		if (eatenFood > 0)
		{
			AdMobAdsManager.showAdIfPossible();
		}
		switchSceneScript.goToMainRoomLevel();
	}
	public virtual void Main()
	{
	}
}

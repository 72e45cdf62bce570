/*
 * Drives a character's Animator from clicks, touches and shared global values. Start records which
 * parameter names the controller defines, and Update writes each per-frame value only when its
 * parameter exists. A click, or a touch in its Began phase, casts a ray onto the characterOrgan
 * layer, and a hit fires animation triggers and restarts the hit timer.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class characterCollider : MonoBehaviour
{
	private Animator anim;
	private bool isListening;
	private bool isTalking;
	/// <summary>
	/// Seconds since the last organ hit; it stays at 0 until the first hit sets hasHitBefore.
	/// </summary>
	private float lastHitSince = 0;
	private bool hasHitBefore = false;
	/// <summary>
	/// Set when the object is constructed, so the reminder interval counts from then until
	/// UpdateLastReminderSince resets it.
	/// </summary>
	private int lastReminderSince = globalVariablesOb.getTimestamp();
	private bool HasSleep = false;
	/// <summary>
	/// Used as a set of parameter names, and every stored value is true.
	/// </summary>
	private Dictionary<string, bool> AnimatorParameters;
	public virtual void Start()
	{
		anim = this.GetComponent<Animator>();
		AnimatorParameters = new Dictionary<string, bool>();
		foreach (AnimatorControllerParameter param in anim.parameters)
		{
			AnimatorParameters[param.name] = true;
		}
	}
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.handleClickEvent(Input.mousePosition);
		}
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				this.handleClickEvent(Input.GetTouch(0).position);
			}
		}
		if (hasHitBefore)
		{
			lastHitSince += Time.deltaTime;
		}
		if (AnimatorParameters.ContainsKey("sleep_percent"))
		{
			anim.SetFloat("sleep_percent", globalVariablesOb._sleep_percent);
		}
		if (AnimatorParameters.ContainsKey("play_percent"))
		{
			anim.SetFloat("play_percent", globalVariablesOb._play_percent);
		}
		if (AnimatorParameters.ContainsKey("pray_percent"))
		{
			anim.SetFloat("pray_percent", globalVariablesOb._pray_percent);
		}
		if (AnimatorParameters.ContainsKey("eat_percent"))
		{
			anim.SetFloat("eat_percent", globalVariablesOb._eat_percent);
		}
		if (AnimatorParameters.ContainsKey("lastHitSince"))
		{
			anim.SetFloat("lastHitSince", lastHitSince);
		}
		if (AnimatorParameters.ContainsKey("lastReminderSince"))
		{
			// Passes the elapsed time, in getTimestamp units, since the last reminder reset.
			anim.SetInteger("lastReminderSince", globalVariablesOb.getTimestamp() - lastReminderSince);
		}
	}
	public virtual void handleClickEvent(Vector3 position)
	{
		RaycastHit hit;
		// Only colliders on this layer can be hit, and the ray stops after 20 world units.
		int mask = LayerMask.GetMask(new string[]{"characterOrgan"});
		Ray ray = Camera.main.ScreenPointToRay(position);
		if (Physics.Raycast(ray, out hit, 20f, mask))
		{
			hasHitBefore = true;
			lastHitSince = 0;
			string triggerName = hit.collider.tag;
			// The trigger name comes from the collider's tag, so a collider tagged "arm" fires
			// "armHit".
			anim.SetTrigger(triggerName + "Hit");
			anim.SetTrigger("takeDamage");
		}
	}
	public virtual void setIsListening(bool value)
	{
		isListening = value;
		anim.SetBool("isListening", value);
	}
	public virtual void setIsTalking(bool value)
	{
		isTalking = value;
		anim.SetBool("isTalking", value);
	}
	public virtual void UpdateLastReminderSince()
	{
		lastReminderSince = globalVariablesOb.getTimestamp();
		Debug.Log("let us update");
	}
	public virtual void Main()
	{
	}
}

/*
 * Declares a serializable Unity component whose Awake and Main bodies are empty.
 */
using UnityEngine;

[System.Serializable]
public class hideIfIOS : MonoBehaviour
{
	public virtual void Awake()
	{
	}
	public virtual void Main()
	{
	}
}

/*
 * Keeps static lists of music and sound AudioSources and turns them on or off by activating or
 * deactivating their GameObjects. The music on/off state is remembered, so music sources that
 * register later follow it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

	public static AudioManager Instance=null;
	public static List<AudioSource> MusicSources;
	public static List<AudioSource> SoundsSources;

	private static bool withMusic;

	/// <summary>
	/// Instance and both lists are created here, so AddMusicObject called before this Awake would
	/// hit a null list.
	/// </summary>
	void Awake()
	{
		Instance=this;
		MusicSources = new List<AudioSource>();
		SoundsSources = new List<AudioSource>();

		withMusic = playerPrefs.isWithMusic ();
	}

	public void MuteAllMusic()
	{
		// Stored so sources added afterwards by AddMusicObject start muted too.
		withMusic = false;
		for (int i = 0; i < MusicSources.Count; i++)
			MusicSources[i].gameObject.SetActive(false);
	}
	public void UnmuteAllMusic()
	{
		withMusic = true;
		for (int i = 0; i < MusicSources.Count; i++)
			MusicSources[i].gameObject.SetActive(true);
	}
	/// <summary>
	/// Unlike music, no sound flag is stored; only sources already in the list change.
	/// </summary>
	public void MuteAllSounds()
	{
		for (int i = 0; i < SoundsSources.Count; i++)
			SoundsSources[i].gameObject.SetActive(false);
	}
	public void UnmuteAllSounds()
	{
		for (int i = 0; i < SoundsSources.Count; i++)
			SoundsSources[i].gameObject.SetActive(true);
	}

	// Add music object to manager
	public static void AddMusicObject (AudioSource ob) {
		MusicSources.Add (ob);
		// New sources are set to match the current music state at once.
		if(!withMusic)
			ob.gameObject.SetActive(false);
		else
			ob.gameObject.SetActive(true);
	}
}

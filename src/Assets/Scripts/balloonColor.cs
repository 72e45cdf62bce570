using UnityEngine;

// Balloon might have multiple custom colors, like gold color, diamond color etc.
public class balloonColor {

	public Color color;
	public string name; // name of the color, to give ability to register achievements by balloon color names
	public AudioClip aud;	// audio, that plays when clicking on balloon with this balloonColor
	public Color textColor; // color of balloon inside text color

	public balloonColor(string n, Color c)
	{
		// Text defaults to black, and aud stays null until setAudio is called.
		textColor = new Color(0, 0, 0);	// by default text color is black
		color = c;
		name = n;
	}
	public balloonColor(string n, Color c, Color tc)
	{
		// This black default is replaced by tc below.
		textColor = new Color(0, 0, 0);	// by default text color is black
		color = c;
		name = n;
		textColor = tc;
	}

	// Sets audio clip
	public virtual void setAudio(AudioClip a)
	{
		aud = a;
	}

	// Return color
	public virtual Color getColor()
	{
		return color;
	}

	// Return text color
	public virtual Color getTextColor()
	{
		return textColor;
	}

	// Returns audio clip
	public virtual AudioClip getAudio()
	{
		return aud;
	}
}

// Stand-in for the iOS audio-route plug-in iPhoneSpeaker: there is no audio route to force here.
public class iPhoneSpeaker
{
    /// <summary>
    /// Does nothing here; the plug-in routes audio.
    /// </summary>
    public static void ForceToSpeaker()
    {
    }
}

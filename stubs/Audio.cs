// Stand-in for Unity's audio (clips, sources) and the microphone device: a plain replacement, not Unity's code. No sound is played.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int samples, channels, frequency;
        internal Func<float> device;

        public float length { get { return frequency > 0 ? (float)samples / frequency : 0; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            // offsetSamples is ignored here: every sample is the microphone level with alternating
            // sign, or 0, while Unity copies the clip's stored samples from that offset.
            for (int i = 0; i < data.Length; i++) data[i] = device == null ? 0 : device() * (i % 2 == 0 ? 1 : -1);
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        float playedAt = float.NegativeInfinity;

        public bool isPlaying { get { return clip != null && gameObject.activeInHierarchy && Time.time < playedAt + clip.length / pitch; } }

        public void Play() { playedAt = Time.time; }
        /// <summary>
        /// Pause acts as Stop here; Unity's paused source keeps its place.
        /// </summary>
        public void Pause() { playedAt = float.NegativeInfinity; }
        public void Stop() { playedAt = float.NegativeInfinity; }
    }

    // The microphone device: it records at the level the host sets (0 is silence), on its own clock.
    public static class Microphone
    {
        public static string[] devices = { "Built-in Microphone" };
        internal static float level;
        static AudioClip recording;
        static float startedAt;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recording.device = () => level;
            startedAt = Time.time;
            return recording;
        }

        public static int GetPosition(string deviceName)
        {
            if (recording == null) return 0;
            double seconds = Time.time - startedAt + Engine.frameClock.Elapsed.TotalSeconds;
            return (int)(seconds * recording.frequency % recording.samples);
        }

        public static void End(string deviceName) { recording = null; }
    }
}

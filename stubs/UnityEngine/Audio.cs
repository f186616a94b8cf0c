// Stand-in for Unity's audio: AudioClip, AudioSource (plays for the clip's length in game time), AudioListener.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        double end = -1;
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying => end >= 0 && (loop || Time.t < end);
        /// <summary>
        /// Plays no sound, unlike Unity: it only notes when the clip would end.
        /// </summary>
        public void Play() { if (clip != null) end = Time.t + clip.length; }
        public void Stop() => end = -1;
        internal override void Cloned() { base.Cloned(); end = -1; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

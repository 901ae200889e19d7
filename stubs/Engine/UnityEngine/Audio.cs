// Stands in for Unity's UnityEngine.AudioSource, AudioListener and AudioClip: they hold values and play no sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioListener : Behaviour { }

    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        float m_StartTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public float maxDistance { get; set; } = 500f;

        // A source plays for its clip's length (for ever when looping); without a clip Play does nothing, as in Unity.
        public bool isPlaying
        {
            get { return m_Playing && clip != null && (loop || Time.time <= m_StartTime + clip.length); }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Stop() { m_Playing = false; }
    }
}

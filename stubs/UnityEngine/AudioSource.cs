// Stand-in for Unity's UnityEngine.AudioSource (no Unity on this machine): no sound is made, playback is tracked by Time.time.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool m_Playing;
        private float m_StartTime;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool mute { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || clip == null)
                {
                    return false;
                }
                // Here playing is judged by Time.time against the clip length, unlike Unity, which
                // reports real audio playback.
                return loop || Time.time - m_StartTime < clip.length;
            }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}

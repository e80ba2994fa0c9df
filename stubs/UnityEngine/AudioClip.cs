// Stand-in for Unity's UnityEngine.AudioClip (no Unity on this machine); length read from a .wav header.
using System.IO;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private readonly float m_Length;

        internal AudioClip(string name, float length)
        {
            this.name = name;
            m_Length = length;
        }

        public float length
        {
            get { return m_Length; }
        }

        // Seconds = data chunk bytes / byteRate, from the plain 44-byte header (byteRate at 28, data size at 40).
        internal static float WavLength(string file)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.BaseStream.Position = 28;
                uint byteRate = r.ReadUInt32();
                r.BaseStream.Position = 40;
                return (float)((double)r.ReadUInt32() / byteRate);
            }
        }
    }
}

// Stand-in for Unity's UnityEngine.AudioClip (no Unity on this machine); length read from a .wav header.
using System;
using System.IO;
using System.Text;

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

        // Seconds = data chunk bytes / byteRate; 0 if the header cannot be read.
        internal static float WavLength(string file)
        {
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
                {
                    if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "RIFF")
                    {
                        return 0f;
                    }
                    r.ReadUInt32();
                    if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "WAVE")
                    {
                        return 0f;
                    }
                    uint byteRate = 0;
                    while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
                    {
                        string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                        uint size = r.ReadUInt32();
                        long next = r.BaseStream.Position + size + (size & 1);
                        if (id == "fmt ")
                        {
                            r.ReadUInt16();
                            r.ReadUInt16();
                            r.ReadUInt32();
                            byteRate = r.ReadUInt32();
                        }
                        else if (id == "data")
                        {
                            return byteRate == 0 ? 0f : (float)((double)size / byteRate);
                        }
                        r.BaseStream.Position = next;
                    }
                }
            }
            catch (Exception)
            {
            }
            return 0f;
        }
    }
}

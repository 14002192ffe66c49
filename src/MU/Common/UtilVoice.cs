using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace MU.Common
{
    /// <summary>
    /// Voice helpers: a recorded clip as the WAV bytes the speech translation service takes.
    /// </summary>
    public static class UtilVoice
    {
        /// <summary>
        /// The first pCutLen sample frames of pClip (all of them when pCutLen is 0 or more than
        /// the clip holds) as a 16-bit PCM WAV file with the clip's rate and channel count.
        /// </summary>
        public static byte[] EncodeToWAV(AudioClip pClip, int pCutLen)
        {
            int channels = Math.Max(1, pClip.channels);
            int frames = pClip.samples;
            if (pCutLen > 0 && pCutLen < frames)
            {
                frames = pCutLen;
            }
            float[] data = new float[pClip.samples * channels];
            pClip.GetData(data, 0);
            int sampleCount = frames * channels;
            int dataBytes = sampleCount * 2;
            using (MemoryStream ms = new MemoryStream(44 + dataBytes))
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + dataBytes);
                w.Write(Encoding.ASCII.GetBytes("WAVE"));
                w.Write(Encoding.ASCII.GetBytes("fmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)channels);
                w.Write(pClip.frequency);
                w.Write(pClip.frequency * channels * 2);
                w.Write((short)(channels * 2));
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(dataBytes);
                for (int i = 0; i < sampleCount; i++)
                {
                    float v = Mathf.Clamp(data[i], -1f, 1f);
                    w.Write((short)(v * short.MaxValue));
                }
                w.Flush();
                return ms.ToArray();
            }
        }
    }
}

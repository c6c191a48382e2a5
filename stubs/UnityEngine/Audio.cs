// Stand-in for Unity 4's audio (AudioClip, AudioSource, AudioListener) as far as the game's scripts
// call it: clips hold samples, a playing source moves its playhead each frame. Not Unity.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        /// <summary>
        /// _3D and stream are ignored in this stub, unlike Unity 4, where _3D makes the clip play
        /// as a positioned 3D sound.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };

        public void SetData(float[] data, int offsetSamples) =>
            Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));

        public void GetData(float[] data, int offsetSamples) =>
            Array.Copy(this.data, offsetSamples * channels, data, 0, Math.Min(data.Length, this.data.Length - offsetSamples * channels));

        internal float Sample(long i, int channel) => data[i * channels + channel];
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool mute, loop, playOnAwake = true;
        float level = 1;
        double playhead;

        public bool isPlaying { get; private set; }
        public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }
        public int timeSamples { get => (int)playhead; set => playhead = value; }

        public void Play() { playhead = 0; isPlaying = clip != null; }
        public void Stop() { playhead = 0; isPlaying = false; }

        void Awake() { if (playOnAwake) Play(); }

        internal void Advance()
        {
            if (!isPlaying) return;
            playhead += Time.deltaTime * clip.frequency * pitch;
            if (playhead < clip.samples) return;
            if (loop) playhead %= clip.samples;
            else Stop();
        }

        public float[] GetOutputData(int numSamples, int channel)
        {
            var data = new float[numSamples];
            GetOutputData(data, channel);
            return data;
        }

        /// <summary>The samples just before the playhead, times volume.</summary>
        public void GetOutputData(float[] samples, int channel)
        {
            for (int k = 0; k < samples.Length; k++)
            {
                // Reads straight from the clip just behind the playhead, with no pitch resampling,
                // unlike Unity, which returns the source's actual played output.
                long i = (long)playhead - samples.Length + k;
                if (isPlaying && loop) i = (i % clip.samples + clip.samples) % clip.samples;
                samples[k] = !isPlaying || mute || i < 0 ? 0 : clip.Sample(i, channel) * level;
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

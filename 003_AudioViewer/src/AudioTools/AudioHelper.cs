/*
 * Converts between sound files and the interleaved 16-bit sample arrays the editor works on.
 * Reading decodes .mp3 with NLayer and anything else as WAV with NAudio, gathers every float
 * sample through ReadAll, then scales each to 16 bits with clipping. Writing goes to 16-bit WAV
 * through NAudio or to MP3 through the native LAME calls declared at the end. WavAudioInfo and
 * Mp3AudioInfo carry the format the writers need.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using NAudio.Wave;
using NLayer;

namespace AudioTools
{
    /// <summary>
    /// Reads and writes the sound files of the editor as interleaved 16-bit samples.
    /// </summary>
    public static class AudioHelper
    {
        /// <summary>
        /// Decodes a .wav (PCM or IEEE float) or an .mp3 file. bitrate is the file's bit rate in
        /// bits per second.
        /// </summary>
        public static short[] GetPcmDataFromSoundFile(string filename, out int sampleRate, out int channels, out int bitrate)
        {
            float[] samples;
            // The choice rests on the extension alone, compared in lower case; any other
            // extension, or none, goes to the WAV reader.
            if (Path.GetExtension(filename).ToLower() == ".mp3")
            {
                using (var mp3 = new MpegFile(filename))
                {
                    sampleRate = mp3.SampleRate;
                    channels = mp3.Channels;
                    // File bytes × 8 over duration, so 32 000 bytes over 2 s gives 128 000; the
                    // 0.001 s floor avoids dividing by zero for an empty file, and tags count
                    // toward the size.
                    bitrate = (int)(new FileInfo(filename).Length * 8 / Math.Max(mp3.Duration.TotalSeconds, 0.001));
                    samples = ReadAll(mp3.ReadSamples);
                }
            }
            else
            {
                using (var wav = new WaveFileReader(filename))
                {
                    sampleRate = wav.WaveFormat.SampleRate;
                    channels = wav.WaveFormat.Channels;
                    // From the stored format, so 8000 Hz mono float gives 8000 × 4 × 8 = 256 000
                    // even though the samples come back as 16-bit.
                    bitrate = wav.WaveFormat.AverageBytesPerSecond * 8;
                    samples = ReadAll(wav.ToSampleProvider().Read);
                }
            }

            // Scales ±1.0 to ±32768 and clamps: 0.5 gives 16384, -1.0 gives -32768, and 1.25 would
            // be 40960 but becomes 32767 instead of wrapping negative.
            return samples.Select(s => (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(s * 32768.0)))).ToArray();
        }

        private static float[] ReadAll(Func<float[], int, int, int> read)
        {
            var all = new System.Collections.Generic.List<float>();
            // The buffer is reused each pass; only the count just read is copied into the list, so
            // a short final read adds no old samples.
            var buffer = new float[16384];
            int count;
            while ((count = read(buffer, 0, buffer.Length)) > 0)
                all.AddRange(new ArraySegment<float>(buffer, 0, count));
            return all.ToArray();
        }

        public static void SaveToWav(string filename, WavAudioInfo info, short[] pcm)
        {
            // Always 16-bit PCM; info.Channels must match how pcm is interleaved.
            using (var writer = new WaveFileWriter(filename, new WaveFormat(info.Samplerate, 16, info.Channels)))
            {
                writer.WriteSamples(pcm, 0, pcm.Length);
            }
        }

        /// <summary>
        /// Encodes at info.MP3BitRate kbps with the LAME library.
        /// </summary>
        public static void SaveToMp3(string filename, Mp3AudioInfo info, short[] pcm)
        {
            IntPtr lame = lame_init();
            try
            {
                lame_set_num_channels(lame, info.Channels);
                lame_set_in_samplerate(lame, info.Samplerate);
                lame_set_brate(lame, info.MP3BitRate);
                // Any channel count other than 2 is encoded as mono.
                lame_set_mode(lame, info.Channels == 2 ? 1 : 3); // joint stereo or mono
                lame_set_bWriteVbrTag(lame, 0);
                if (lame_init_params(lame) < 0)
                    throw new InvalidOperationException("LAME refused the MP3 settings");

                // LAME counts samples per channel, so 88 200 stereo values give 44 100 frames.
                int frames = pcm.Length / info.Channels;
                // 1.25 bytes per frame plus 7200, a worst-case bound for one encode call; 44 100
                // frames give 62 325 bytes.
                var mp3 = new byte[frames * 5 / 4 + 7200];
                int size = info.Channels == 2
                    ? lame_encode_buffer_interleaved(lame, pcm, frames, mp3, mp3.Length)
                    : lame_encode_buffer(lame, pcm, pcm, frames, mp3, mp3.Length);
                if (size < 0)
                    throw new InvalidOperationException("LAME could not encode the samples");

                using (var file = File.Create(filename))
                {
                    file.Write(mp3, 0, size);
                    // The flush output reuses the buffer, so the encoded bytes must be written
                    // before it; it adds the frames the encoder still holds.
                    size = lame_encode_flush(lame, mp3, mp3.Length);
                    file.Write(mp3, 0, size);
                }
            }
            finally
            {
                // Frees the encoder even when the settings or encoding threw.
                lame_close(lame);
            }
        }

        /// <summary>
        /// Subtracts the mean from every sample, in place.
        /// </summary>
        public static void RemoveDcOffset(double[] data)
        {
            // Average throws on an empty sequence, so empty input returns untouched.
            if (data.Length == 0)
                return;

            // For {1, 2, 6} the mean is 3, giving {-2, -1, 3}.
            double mean = data.Average();
            for (int i = 0; i < data.Length; i++)
                data[i] -= mean;
        }

        #region LAME
        /// <summary>
        /// Native LAME entry points, resolved from the mp3lame library by name on first call.
        /// </summary>
        [DllImport("mp3lame")] static extern IntPtr lame_init();
        [DllImport("mp3lame")] static extern int lame_set_num_channels(IntPtr lame, int channels);
        [DllImport("mp3lame")] static extern int lame_set_in_samplerate(IntPtr lame, int rate);
        [DllImport("mp3lame")] static extern int lame_set_brate(IntPtr lame, int kbps);
        [DllImport("mp3lame")] static extern int lame_set_mode(IntPtr lame, int mode);
        [DllImport("mp3lame")] static extern int lame_set_bWriteVbrTag(IntPtr lame, int write);
        [DllImport("mp3lame")] static extern int lame_init_params(IntPtr lame);
        [DllImport("mp3lame")] static extern int lame_encode_buffer(IntPtr lame, short[] left, short[] right, int samples, byte[] mp3, int size);
        [DllImport("mp3lame")] static extern int lame_encode_buffer_interleaved(IntPtr lame, short[] pcm, int samples, byte[] mp3, int size);
        [DllImport("mp3lame")] static extern int lame_encode_flush(IntPtr lame, byte[] mp3, int size);
        [DllImport("mp3lame")] static extern int lame_close(IntPtr lame);
        #endregion
    }

    public class WavAudioInfo
    {
        public int Channels { get; set; }
        public int Samplerate { get; set; }
    }

    /// <summary>
    /// Adds the bit rate SaveToMp3 passes to the encoder.
    /// </summary>
    public class Mp3AudioInfo : WavAudioInfo
    {
        /// <summary>
        /// kbps
        /// </summary>
        public int MP3BitRate { get; set; }
    }
}

/*
 * Plays a block of interleaved 16-bit samples through NAudio, using WaveOutEvent on Windows and
 * StandInSoundCard elsewhere, and reports progress. The samples are copied to bytes once and
 * served from a memory stream. A 100 ms timer raises OnCurrentPosition while playing, and the
 * output's PlaybackStopped is passed on as OnPlaybackStopped. Dispose sets a flag both handlers
 * check, then releases the timer and the output.
 */
using System;
using System.IO;
using System.Threading;
using NAudio.Wave;

namespace AudioTools
{
    /// <summary>
    /// Same order as NAudio's PlaybackState, which Status casts straight into this enum.
    /// </summary>
    public enum PlaybackStatus
    {
        Stopped,
        Playing,
        Paused
    }

    /// <summary>
    /// Plays interleaved 16-bit samples. OnPlaybackStopped comes on the thread that made the
    /// player (through its SynchronizationContext) and never after Dispose.
    /// </summary>
    public class PcmPlayer : IDisposable
    {
        public delegate void PlaybackStoppedDelegate();
        public delegate void CurrentPositionDelegate(long position);

        public event PlaybackStoppedDelegate OnPlaybackStopped;
        public event CurrentPositionDelegate OnCurrentPosition;

        private readonly IWavePlayer output;
        private readonly Timer positionTimer;
        private bool disposed;

        public PcmPlayer(short[] pcm, int sampleRate, int channels)
        {
            // Two bytes per sample: 8000 samples become 16000 bytes, the value GetPosition reaches
            // at the end.
            var bytes = new byte[pcm.Length * 2];
            Buffer.BlockCopy(pcm, 0, bytes, 0, bytes.Length);

            // winmm.dll is only on Windows; elsewhere the stand-in sound card plays.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                output = new WaveOutEvent();
            else
                output = new StandInSoundCard();
            output.Init(new RawSourceWaveStream(new MemoryStream(bytes), new WaveFormat(sampleRate, 16, channels)));
            output.PlaybackStopped += output_PlaybackStopped;

            // Ticks every 100 ms on a thread-pool thread from creation, even while stopped; the
            // tick itself filters.
            positionTimer = new Timer(positionTimer_Tick, null, 100, 100);
        }

        public PlaybackStatus Status
        {
            // A plain cast, so the members of PlaybackStatus must keep PlaybackState's order.
            get { return (PlaybackStatus)output.PlaybackState; }
        }

        public void Play()
        {
            output.Play();
        }

        public void Pause()
        {
            output.Pause();
        }

        public void Stop()
        {
            output.Stop();
        }

        /// <summary>
        /// Bytes played so far.
        /// </summary>
        public long GetPosition()
        {
            // Both outputs chosen in the constructor implement IWavePosition, so this cast holds.
            return ((IWavePosition)output).GetPosition();
        }

        private void positionTimer_Tick(object state)
        {
            // Runs on the timer's thread, so OnCurrentPosition handlers do too.
            if (!disposed && Status == PlaybackStatus.Playing && OnCurrentPosition != null)
                OnCurrentPosition(GetPosition());
        }

        private void output_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            if (!disposed && OnPlaybackStopped != null)
                OnPlaybackStopped();
        }

        public void Dispose()
        {
            // Set first, so a tick or stop notice arriving during teardown is not passed on.
            disposed = true;
            positionTimer.Dispose();
            output.Dispose();
        }
    }
}

// Stand-in for a sound card (NAudio's WaveOutEvent over winmm.dll) on machines with no sound
// device: it plays nothing aloud, but reads the wave provider at real-time pace, counts the bytes
// played for GetPosition, keeps to Play, Pause and Stop, and raises PlaybackStopped when the data
// ends or on Stop, through the SynchronizationContext of the thread that made it.
using System;
using System.Diagnostics;
using System.Threading;
using NAudio.Wave;

namespace AudioTools
{
    public class StandInSoundCard : IWavePlayer, IWavePosition
    {
        private readonly SynchronizationContext syncContext = SynchronizationContext.Current;
        private IWaveProvider source;
        private long position;
        private volatile PlaybackState state;
        private Thread playThread;

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public WaveFormat OutputWaveFormat { get { return source.WaveFormat; } }
        public PlaybackState PlaybackState { get { return state; } }
        public float Volume { get; set; } = 1;

        public void Init(IWaveProvider waveProvider)
        {
            source = waveProvider;
        }

        public long GetPosition()
        {
            return Interlocked.Read(ref position);
        }

        public void Play()
        {
            if (state == PlaybackState.Playing)
                return;
            state = PlaybackState.Playing;
            if (playThread == null)
            {
                playThread = new Thread(PlayLoop) { IsBackground = true };
                playThread.Start();
            }
        }

        public void Pause()
        {
            if (state == PlaybackState.Playing)
                state = PlaybackState.Paused;
        }

        public void Stop()
        {
            state = PlaybackState.Stopped;
        }

        private void PlayLoop()
        {
            // 10 ms blocks, each read no sooner than its time comes
            var block = new byte[Math.Max(source.WaveFormat.AverageBytesPerSecond / 100 / source.WaveFormat.BlockAlign, 1) * source.WaveFormat.BlockAlign];
            var clock = Stopwatch.StartNew();
            long played = 0;
            while (state != PlaybackState.Stopped)
            {
                if (state == PlaybackState.Paused)
                {
                    clock.Stop();
                    Thread.Sleep(10);
                    continue;
                }
                clock.Start();
                long due = played * 1000 / source.WaveFormat.AverageBytesPerSecond;
                if (clock.ElapsedMilliseconds < due)
                {
                    Thread.Sleep((int)(due - clock.ElapsedMilliseconds));
                    continue;
                }
                int read = source.Read(block, 0, block.Length);
                if (read == 0)
                    break;
                played += read;
                Interlocked.Add(ref position, read);
            }
            state = PlaybackState.Stopped;
            playThread = null;
            RaisePlaybackStopped();
        }

        private void RaisePlaybackStopped()
        {
            var handler = PlaybackStopped;
            if (handler == null)
                return;
            if (syncContext == null)
                handler(this, new StoppedEventArgs());
            else
                syncContext.Post(s => handler(this, new StoppedEventArgs()), null);
        }

        public void Dispose()
        {
            Stop();
        }
    }
}

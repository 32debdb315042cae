/*
 * Tests AudioHelper's file round trips and mean removal, PcmPlayer's play, pause and stop
 * behaviour, and the Util sample helpers. ViewerDriver supplies temporary file names, sine data
 * and the sample rate. The player test depends on real-time pacing, so it sleeps and checks
 * positions within ranges.
 */
using System;
using System.Linq;
using System.Threading;
using AudioTools;
using AudioViewer;
using NAudio.Wave;
using Xunit;

public class AudioToolsTests
{
    [Fact]
    public void SavesAndReadsWavFiles()
    {
        var path = ViewerDriver.TempFile(".wav");
        var pcm = ViewerDriver.Sine(0.5, 2);
        AudioHelper.SaveToWav(path, new WavAudioInfo { Channels = 2, Samplerate = ViewerDriver.Rate }, pcm);

        int rate, channels, bitrate;
        Assert.Equal(pcm, AudioHelper.GetPcmDataFromSoundFile(path, out rate, out channels, out bitrate));
        Assert.Equal(ViewerDriver.Rate, rate);
        Assert.Equal(2, channels);
        // WAV bit rate is rate × channels × 16 bits.
        Assert.Equal(ViewerDriver.Rate * 2 * 16, bitrate);

        // IEEE float samples come back as 16-bit ones
        using (var writer = new WaveFileWriter(path, WaveFormat.CreateIeeeFloatWaveFormat(8000, 1)))
            writer.WriteSamples(new[] { 0.5f, -1f, 0f }, 0, 3);
        // 0.5 × 32768 = 16384 and -1.0 × 32768 = -32768; the bit rate is 8000 × 4 bytes × 8.
        Assert.Equal(new short[] { 16384, -32768, 0 }, AudioHelper.GetPcmDataFromSoundFile(path, out rate, out channels, out bitrate));
        Assert.Equal(8000 * 32, bitrate);
    }

    [Fact]
    public void SavesAndReadsMp3Files()
    {
        // Covers both encoder paths: one buffer passed twice for mono, the interleaved one for
        // stereo.
        foreach (var channels in new[] { 1, 2 })
        {
            var path = ViewerDriver.TempFile(".mp3");
            var pcm = ViewerDriver.Sine(2, channels);
            AudioHelper.SaveToMp3(path, new Mp3AudioInfo { Channels = channels, Samplerate = ViewerDriver.Rate, MP3BitRate = 128 }, pcm);

            int rate, readChannels, bitrate;
            var back = AudioHelper.GetPcmDataFromSoundFile(path, out rate, out readChannels, out bitrate);
            Assert.Equal(ViewerDriver.Rate, rate);
            Assert.Equal(channels, readChannels);
            // Derived from file size over duration, so 128 kbps lands within about ±8 kbps.
            Assert.InRange(bitrate, 120000, 136000);
            // the encoder adds less than 0.1 s of delay and padding
            Assert.InRange(back.Length, pcm.Length, pcm.Length + ViewerDriver.Rate * channels / 10);
            // RMS over the middle half skips the encoder's delay at the start and padding at the
            // end.
            Func<short[], double> rms = x => Math.Sqrt(x.Skip(x.Length / 4).Take(x.Length / 2).Average(s => (double)s * s));
            // Lossy samples never match exactly, so only the level ratio is compared, to one
            // decimal place.
            Assert.Equal(1.0, rms(back) / rms(pcm), 1);
        }
    }

    [Fact]
    public void RemovesTheMean()
    {
        var data = new[] { 1.0, 2.0, 6.0 };
        AudioHelper.RemoveDcOffset(data);
        Assert.Equal(new[] { -2.0, -1.0, 3.0 }, data);
        // Empty input must return without the exception Average would throw.
        AudioHelper.RemoveDcOffset(new double[0]);
    }

    [Fact]
    public void PlayerKeepsToPlayPauseAndStop()
    {
        // one second of 8000 Hz mono is 16000 bytes
        using (var player = new PcmPlayer(new short[8000], 8000, 1))
        {
            int stopped = 0;
            long lastPosition = -1;
            player.OnPlaybackStopped += () => stopped++;
            player.OnCurrentPosition += position => lastPosition = position;
            Assert.Equal(PlaybackStatus.Stopped, player.Status);

            player.Play();
            Assert.Equal(PlaybackStatus.Playing, player.Status);
            Thread.Sleep(300);
            // 300 ms at 16000 bytes per second is 4800 bytes; the range allows start-up and timing
            // slack.
            Assert.InRange(player.GetPosition(), 3000, 8000);
            // The 100 ms timer has ticked at least once by now.
            Assert.True(lastPosition > 0);

            player.Pause();
            Assert.Equal(PlaybackStatus.Paused, player.Status);
            var paused = player.GetPosition();
            Thread.Sleep(200);
            // The position must not move while paused.
            Assert.Equal(paused, player.GetPosition());

            player.Play();
            // The remaining under 0.7 s of audio ends within 1.2 s.
            Thread.Sleep(1200);
            Assert.Equal(PlaybackStatus.Stopped, player.Status);
            Assert.Equal(16000, player.GetPosition());
            // Reaching the end raises exactly one stop notice.
            Assert.Equal(1, stopped);
        }

        using (var player = new PcmPlayer(new short[8000], 8000, 1))
        {
            int stopped = 0;
            player.OnPlaybackStopped += () => stopped++;
            player.Play();
            player.Stop();
            Assert.Equal(PlaybackStatus.Stopped, player.Status);
            Thread.Sleep(100);
            // Stop also raises OnPlaybackStopped once, and playback ends short of the full 16000
            // bytes.
            Assert.Equal(1, stopped);
            Assert.True(player.GetPosition() < 16000);
        }

        // 800 samples is 0.1 s, so playback would end inside the 200 ms sleep; after Dispose no
        // notice may arrive.
        var disposed = new PcmPlayer(new short[800], 8000, 1);
        int afterDispose = 0;
        disposed.OnPlaybackStopped += () => afterDispose++;
        disposed.Play();
        disposed.Dispose();
        Thread.Sleep(200);
        Assert.Equal(0, afterDispose);
    }
}

public class UtilTests
{
    [Fact]
    public void DecimatesInBlocksOfDecPlusOne()
    {
        var data = new[] { 1.0, -2.0, 3.0, 0.0, 5.0, -1.0, 1.0, 1.0, 9.0 };
        // Blocks of dec + 1 = 4: {1, -2, 3, 0} gives min -2 and max 3, {5, -1, 1, 1} gives -1 and
        // 5, and the lone trailing 9 yields no pair.
        var peaks = Util.DecimatePeak(3, 0, data.Length, data);
        Assert.Equal(2, peaks.Count);
        Assert.Equal(-2.0, peaks[0].Min);
        Assert.Equal(3.0, peaks[0].Max);
        Assert.Equal(-1.0, peaks[1].Min);
        Assert.Equal(5.0, peaks[1].Max);

        // Indices 4 to 7 in blocks of 2: {5, -1} gives √((25 + 1) / 2) = √13 as Min with its
        // negative as Max, and {1, 1} gives 1.
        var rms = Util.DecimateRms(1, 4, 8, data);
        Assert.Equal(2, rms.Count);
        Assert.Equal(Math.Sqrt(13), rms[0].Min, 9);
        Assert.Equal(-Math.Sqrt(13), rms[0].Max, 9);
        Assert.Equal(1.0, rms[1].Min, 9);
    }

    [Fact]
    public void CopiesAndRemovesRanges()
    {
        var data = new[] { 0.0, 1.0, 2.0, 3.0, 4.0, 5.0 };
        // GetRange(1, 4) yields indices 1 to 3, while RemoveRange with the same arguments keeps
        // index 1 and drops 2 and 3.
        Assert.Equal(new[] { 1.0, 2.0, 3.0 }, data.GetRange(1, 4));
        Assert.Equal(new[] { 0.0, 1.0, 4.0, 5.0 }, data.RemoveRange(1, 4));
        // a sample raised past full scale plays clipped, not wrapped to the other sign
        Assert.Equal(new short[] { 16384, -32768, 32767 }, Util.ConvertToShort(new[] { 0.5, -1.0, 1.25 }, 0, 3));
    }
}

using System;
using CytaRo.ParamsEditors.StemSplitter;
using NAudio.Wave;
using Xunit;

namespace CytaRo.Tests
{
    public class StemPreviewTests
    {
        /// <summary>A source of the given number of samples, each holding its own index; mono unless told.</summary>
        private class CountingSource : ISampleProvider
        {
            private readonly int length;
            private int position;

            public CountingSource(int sampleRate, int length, int channels = 1)
            {
                this.length = length;
                WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(sampleRate, channels);
            }

            public WaveFormat WaveFormat { get; }

            public int Read(float[] buffer, int offset, int count)
            {
                var n = Math.Min(count, length - position);
                for (var i = 0; i < n; i++)
                    buffer[offset + i] = position++;
                return n;
            }
        }

        [Fact]
        public void WholeSourceIsHeldAndSeekingIsClampedToItsEnds()
        {
            // 2.5 s at 10 Hz: more than one read buffer, so the buffer has to grow.
            var stem = new MemorySampleProvider(new CountingSource(10, 25));
            stem.ReadAllSamples();
            Assert.Equal(TimeSpan.FromSeconds(2.5), stem.TotalTime);

            stem.CurrentTime = TimeSpan.FromSeconds(2);
            var buffer = new float[10];
            Assert.Equal(5, stem.Read(buffer, 0, 10));
            Assert.Equal(new float[] { 20, 21, 22, 23, 24 }, new ArraySegment<float>(buffer, 0, 5));
            Assert.Equal(0, stem.Read(buffer, 0, 10));

            stem.CurrentTime = TimeSpan.FromSeconds(-1);
            Assert.Equal(TimeSpan.Zero, stem.CurrentTime);
            stem.CurrentTime = TimeSpan.FromSeconds(9);
            Assert.Equal(stem.TotalTime, stem.CurrentTime);
        }

        [Fact]
        public void SeekingAStereoSourceStartsOnItsLeftChannel()
        {
            // 2 s at 10 Hz stereo; 0.25 s is 2.5 frames, so the seek lands on the start of frame 2.
            var stem = new MemorySampleProvider(new CountingSource(10, 40, 2));
            stem.ReadAllSamples();

            stem.CurrentTime = TimeSpan.FromSeconds(0.25);
            var buffer = new float[2];
            Assert.Equal(2, stem.Read(buffer, 0, 2));
            Assert.Equal(new float[] { 4, 5 }, buffer);
        }
    }
}

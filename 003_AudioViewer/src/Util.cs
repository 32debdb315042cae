/*
 * Helpers for sample arrays. They reduce a slice to min/max or RMS envelope points for drawing,
 * copy or cut index ranges, and convert between 16-bit PCM and doubles scaled to about ±1.
 */
using System;
using System.Collections.Generic;

namespace AudioViewer
{
    static class Util
    {
        /// <summary>
        /// Each point holds the min and max of dec+1 samples, because i is compared before it is
        /// incremented. With dec=2, a point is emitted on the third sample. Samples left over at
        /// the end that do not fill a group are dropped. start equal to stop gives an empty list.
        /// </summary>
        static public List<MinMxPoint> DecimatePeak(int dec, int start, int stop, double[] data)
        {
            List<MinMxPoint> dst = new List<MinMxPoint>();

            double max = double.MinValue;
            double min = double.MaxValue;

            int i = 0;
            for (int n = start; n < stop; n++)
            {
                double x = data[n];
                if (x > max)
                    max = x;
                if (x < min)
                    min = x;

                //increase only with decimate factor
                if (i++ >= dec)
                {
                    dst.Add(new MinMxPoint { Min = min, Max = max });
                    i = 0;
                    max = double.MinValue;
                    min = double.MaxValue;
                }
            }
            return dst;
        }

        static public List<MinMxPoint> DecimateRms(int dec, int start, int stop, double[] data)
        {
            List<MinMxPoint> dst = new List<MinMxPoint>();

            double sum = 0;

            int i = 0;
            for (int n = start; n < stop; n++)
            {
                double x = data[n];

                sum += x * x;

                //increase only with decimate factor
                if (i++ >= dec)
                {
                    // After the increment, i equals the group size dec+1, so this gives the root
                    // of the mean square. For example, with dec=1 and samples 3 and 4: sqrt(25/2)
                    // ≈ 3.54.
                    sum = Math.Sqrt(sum / i);
                    // Stores the RMS and its negation so the point forms a band that is symmetric
                    // about zero.
                    dst.Add(new MinMxPoint { Min = sum, Max = -sum });
                    i = 0;
                    sum = 0;
                }
            }
            return dst;
        }

        /// <summary>
        /// Copies the half-open range [start, stop). stop must be at least start.
        /// </summary>
        static public double[] GetRange(this double[] data, int start, int stop)
        {
            double[] dst = new double[stop - start];
            int i = 0;
            for (int n = start; n < stop; n++)
                dst[i++] = data[n];
            return dst;
        }

        static public double[] RemoveRange(this double[] data, int start, int stop)
        {
            // Keeps indices 0 through start inclusive, plus stop to the end. For example,
            // Length=10, start=2, stop=5 keeps 0–2 and 5–9, which is 8 values.
            double[] dst = new double[start + (data.Length - stop) + 1];
            int i = 0;
            for (int n = 0; n <= start; n++)
                dst[i++] = data[n];
            for (int n = stop; n < data.Length; n++)
                dst[i++] = data[n];
            return dst;
        }

        static public double[] ConvertToDouble(short[] data)
        {
            double[] dst = new double[data.Length];
            for (int i = 0; i < data.Length; i++)
                dst[i] = data[i] / ((double)0x8000);
            return dst;
        }

        static public short[] ConvertToShort(double[] data, int start, int stop)
        {
            short[] dst = new short[stop - start];
            int i = 0;
            for (int n = start; n < stop; n++)
                dst[i++] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(data[n] * ((double)0x8000))));
            return dst;
        }
    }
}

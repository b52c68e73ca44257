/*
 * Cleans a series of beat intervals using their mean and sample standard deviation. An interval
 * shorter than the mean by more than sigma deviations is summed with the next one, and an interval
 * that much longer is replaced from its neighbours. An optional centered moving average follows.
 * Empty input gives an empty array. A single value makes the deviation NaN, so no test passes and
 * it comes back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignalManagement.Analisys
{
    public class FilterRR
    {
        public double[] doFilter(double[] arr, double sigma, int smoothCoef)
        {
            if (arr.Length == 0)
                return new double[0];
            double mean = 0.0;
            double deviation = 0.0;
            double count = arr.Count<double>();
            for (int index = 0; index < count; ++index)
                mean += arr[index];
            mean /= count;
            for (int index = 0; index < count; ++index)
                deviation += (arr[index] - mean) * (arr[index] - mean);
            deviation = Math.Sqrt(deviation / (count - 1.0));
            double threshold = deviation * sigma;

            List<double> merged = new List<double>();
            int position = 0;
            while (position < count)
            {
                // E.g. mean 0.8, deviation 0.05 and sigma 3 give a threshold of 0.15, so 0.4 is
                // short and joins the next 0.42 as 0.82. A short last value is added to the
                // previous merged value.
                if (mean - arr[position] > threshold)
                {
                    if (position < count - 1.0)
                    {
                        merged.Add(arr[position] + arr[position + 1]);
                        position += 2;
                    }
                    else
                    {
                        merged[merged.Count - 1] += arr[position];
                        position++;
                    }
                }
                else
                {
                    merged.Add(arr[position]);
                    position++;
                }
            }

            List<double> result = new List<double>();
            position = 0;
            // Forcing a long first value to the mean keeps the loop below from reading a previous
            // result while result is still empty.
            if (merged[0] - mean > threshold)
                merged[0] = mean;
            while (position < merged.Count)
            {
                if (mean - merged[position] < -threshold)
                {
                    double previous = result[result.Count - 1];
                    double next = -1.0;
                    if (position < merged.Count - 1 && mean - merged[position + 1] > -threshold)
                        next = merged[position + 1];
                    double value = previous;
                    // A long value becomes the average of the previous output and the next merged
                    // value. If the next value is long or absent, it takes the previous output
                    // alone.
                    if (next > 0.0)
                        value = (previous + next) / 2.0;
                    result.Add(value);
                }
                else
                    result.Add(merged[position]);
                position++;
            }

            double[] array = result.ToArray();
            if (smoothCoef > 1)
            {
                int halfWindow = (int)Math.Floor(smoothCoef / 2.0);
                // Edge values within halfWindow (plus one at the end) keep their unsmoothed value.
                // The 2*halfWindow+1 summed terms are averaged, so an even smoothCoef does not scale.
                for (int index = halfWindow; index < result.Count - halfWindow - 1; ++index)
                {
                    double sum = 0.0;
                    for (int offset = -halfWindow; offset <= halfWindow; ++offset)
                        sum += result[index - offset];
                    array[index] = sum / (2 * halfWindow + 1);
                }
            }
            return array;
        }
    }
}

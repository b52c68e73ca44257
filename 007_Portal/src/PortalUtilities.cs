using System;
using System.Collections.Generic;
using System.Linq;
using Complex = System.Numerics.Complex;
using MathNet.Numerics.IntegralTransforms;
using MathNet.Numerics.LinearAlgebra;

namespace Portal
{
    /// <summary>
    /// Feature maths of the nearest-centroid portal: spectra, per-feature z-scores, PCA, Fisher
    /// discriminant and distances.
    /// </summary>
    public static class PortalUtilities
    {
        public static double Mean(this double[] data)
        {
            return data.Length == 0 ? 0 : data.Average();
        }

        /// <summary>
        /// Spectrum of a zero-mean window at the bins whose frequency k·fs/N lies in [low, high] Hz:
        /// amplitudes |X_k|/N for flag 0, powers (|X_k|/N)² otherwise. The bin count depends only
        /// on the window length, fs and the band.
        /// </summary>
        public static double[] getSpectrum(double[] x, int fs, double low, double high, int flag = 0)
        {
            int n = x.Length;
            var spectrum = x.Select(v => new Complex(v, 0)).ToArray();
            Fourier.Forward(spectrum, FourierOptions.NoScaling);
            var result = new List<double>();
            for (int k = 0; k <= n / 2; k++)
            {
                double frequency = (double)k * fs / n;
                if (frequency < low || frequency > high) continue;
                double amplitude = spectrum[k].Magnitude / n;
                result.Add(flag == 0 ? amplitude : amplitude * amplitude);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Z-scores every feature over the vectors: (x − mean) / std, with the population std; a
        /// constant feature (std 0) is only centred.
        /// </summary>
        public static List<double[]> normFeatures(List<double[]> X, out double[] means, out double[] stds)
        {
            int d = X.Count == 0 ? 0 : X[0].Length;
            means = new double[d];
            stds = new double[d];
            for (int k = 0; k < d; k++)
            {
                double mean = 0;
                foreach (var v in X) mean += v[k];
                mean /= X.Count;
                double variance = 0;
                foreach (var v in X) variance += (v[k] - mean) * (v[k] - mean);
                double std = System.Math.Sqrt(variance / X.Count);
                means[k] = mean;
                stds[k] = std > 0 ? std : 1;
            }
            var result = new List<double[]>(X.Count);
            foreach (var v in X)
            {
                var z = new double[d];
                for (int k = 0; k < d; k++) z[k] = (v[k] - means[k]) / stds[k];
                result.Add(z);
            }
            return result;
        }

        /// <summary>
        /// The nPca leading principal directions (eigenvectors of the covariance of the already
        /// centred vectors, by decreasing eigenvalue), at most one per feature.
        /// </summary>
        public static List<double[]> TrainPCA(List<double[]> Xnorm, int nPca)
        {
            var data = Matrix<double>.Build.DenseOfRowArrays(Xnorm);
            var covariance = data.TransposeThisAndMultiply(data) / System.Math.Max(1, Xnorm.Count - 1);
            var evd = covariance.Evd(Symmetricity.Symmetric);
            var order = Enumerable.Range(0, covariance.RowCount)
                .OrderByDescending(i => evd.EigenValues[i].Real).Take(System.Math.Min(nPca, covariance.RowCount));
            return order.Select(i => evd.EigenVectors.Column(i).ToArray()).ToList();
        }

        /// <summary>Projection of x on each principal direction.</summary>
        public static double[] ProcessPCA(double[] x, List<double[]> pca)
        {
            var y = new double[pca.Count];
            for (int j = 0; j < pca.Count; j++)
                for (int k = 0; k < x.Length; k++)
                    y[j] += x[k] * pca[j][k];
            return y;
        }

        /// <summary>
        /// Fisher linear discriminant directions: eigenvectors of pinv(Sw)·Sb by decreasing
        /// eigenvalue; count −1 takes classes − 1 of them.
        /// </summary>
        public static List<double[]> TrainFLD(List<double[]> Y, List<int> labels, int count)
        {
            int d = Y.Count == 0 ? 0 : Y[0].Length;
            var classes = labels.Distinct().ToList();
            if (count < 0) count = classes.Count - 1;
            var overallMean = Vector<double>.Build.Dense(d);
            foreach (var y in Y) overallMean += Vector<double>.Build.DenseOfArray(y);
            overallMean /= System.Math.Max(1, Y.Count);
            var sw = Matrix<double>.Build.Dense(d, d);
            var sb = Matrix<double>.Build.Dense(d, d);
            foreach (var label in classes)
            {
                var members = Y.Where((y, i) => labels[i] == label).Select(y => Vector<double>.Build.DenseOfArray(y)).ToList();
                var mean = members.Aggregate(Vector<double>.Build.Dense(d), (a, b) => a + b) / members.Count;
                foreach (var m in members) sw += (m - mean).OuterProduct(m - mean);
                sb += members.Count * (mean - overallMean).OuterProduct(mean - overallMean);
            }
            var evd = (sw.PseudoInverse() * sb).Evd();
            return Enumerable.Range(0, d).OrderByDescending(i => evd.EigenValues[i].Real)
                .Take(System.Math.Min(count, d)).Select(i => evd.EigenVectors.Column(i).ToArray()).ToList();
        }

        public static double eucDist(double[] a, double[] b)
        {
            double sum = 0;
            for (int i = 0; i < a.Length; i++) sum += (a[i] - b[i]) * (a[i] - b[i]);
            return System.Math.Sqrt(sum);
        }

        /// <summary>Sample standard deviation; 0 for fewer than two values.</summary>
        public static double StdDev(double[] d)
        {
            if (d.Length < 2) return 0;
            double mean = d.Mean();
            return System.Math.Sqrt(d.Sum(v => (v - mean) * (v - mean)) / (d.Length - 1));
        }
    }

    /// <summary>Matrices as jagged arrays, one inner array per row.</summary>
    public static class MatrixOperations
    {
        /// <summary>Mean of the vectors with the label, as a column (D rows of one element).</summary>
        public static double[][] Mean(List<double[]> Y, int[] labels, int label)
        {
            int d = Y[0].Length;
            var sum = new double[d];
            int count = 0;
            for (int i = 0; i < Y.Count; i++)
            {
                if (labels[i] != label) continue;
                for (int k = 0; k < d; k++) sum[k] += Y[i][k];
                count++;
            }
            return sum.Select(s => new[] { s / count }).ToArray();
        }

        public static double[][] MatrixTranspose(double[][] matrix)
        {
            int rows = matrix.Length, columns = rows == 0 ? 0 : matrix[0].Length;
            var result = new double[columns][];
            for (int c = 0; c < columns; c++)
            {
                result[c] = new double[rows];
                for (int r = 0; r < rows; r++) result[c][r] = matrix[r][c];
            }
            return result;
        }
    }
}

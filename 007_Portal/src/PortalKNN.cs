/*
 * Classifies multichannel windows by their nearest class centroid in a reduced feature space,
 * without the MATLAB engine. Training reads every EDF file in TrainFolder and takes each file's
 * class label from a digit in its name. It slides a window over all channels and turns each window
 * into concatenated per-channel spectra. These vectors are z-scored and projected by PCA, and the
 * class means in PCA space become centroids. Classify repeats the spectrum, normalisation and PCA
 * steps using the stored Means, Stds and PcaMat, then returns the label of the closest centroid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GardeVex;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.MVVM;
using GardeVex.MVVM.Classes;
using PortalEngine;
using SignalManagement.Devices;

namespace Portal
{
	public class PortalKNN : BasePortal<PortalKNNSettings>
	{
		double[] Means;
		double[] Stds;
		int[] ULabels;

		List<double[]> PcaMat = new List<double[]>();
		List<double[]> FldMat = new List<double[]>();

		List<double[]> TrainVecs = new List<double[]>();
		List<Int32> TrainLabels = new List<int>();

		List<List<double>> centroids = new List<List<double>>();
		List<double> Threshes = new List<double>();

		List<double[]> PcaTrainVecs = new List<double[]>();

		public PortalKNN(String settingsFolder, double frequency) : base(settingsFolder, frequency)
		{
			
		}

		public void Reset()
		{
			TrainVecs.Clear();
			TrainLabels.Clear();
			centroids.Clear();
			Threshes.Clear();

			PcaMat.Clear();
			FldMat.Clear();
		}

		internal override int _train(String folder)
		{
			Reset();

			// Window length and step in samples, truncated: at 250 Hz, step 0.2 s gives 50 samples
			// and winSize 2 s gives 500.
			int stepSamples = (int)(Frequency * Settings.step);	// от 0.05 до 5
			int winSamples = (int)(Frequency * Settings.winSize);		// от 1 до 4

			var files = FileUtilities.GetFilesOfType(TrainFolder, "edf", false);

			for (int ed = 0; ed < files.Count(); ed++)
			{
				var filePath = files[ed];

				// The label is the character just before the four-character extension, so a name
				// ending in "rec3.edf" gives 3. A non-digit there yields -1.
				int label = (int)Char.GetNumericValue(filePath[filePath.Length - 5]);
				EDFReader reader = new EDFReader();
				reader.Read(filePath);
				var PatData = reader.Data;
				int rows_num = PatData.Count();
				int lenData = PatData[0].Count();

				List<double[]> windowSlices = new List<double[]>();

				int i = 0;

				// Window starts begin at 0 and advance by stepSamples while start < lenData - 1 -
				// winSamples. With 2000 samples, winSamples 500 and step 50, the starts run 0, 50,
				// …, 1450.
				while (i < lenData - 1 - winSamples)
				{
					for (int ci = 0; ci < rows_num; ci++)
					{
						double[] slice = new double[winSamples];
						Array.Copy(PatData[ci], i, slice, 0, winSamples);
						windowSlices.Add(slice);
					}

					AddTrainVec(windowSlices, label);

					windowSlices.Clear();

					i += stepSamples;
				}
			}

			// Means and Stds are kept so Classify can apply the same per-feature normalisation to
			// new vectors.
			TrainVecs = PortalUtilities.normFeatures(TrainVecs, out this.Means, out this.Stds);

			PcaMat = PortalUtilities.TrainPCA(TrainVecs, Settings.NPca);

			PcaTrainVecs = new List<double[]>();

			for (int i = 0; i < TrainVecs.Count(); i++)
			{
				PcaTrainVecs.Add(PortalUtilities.ProcessPCA(TrainVecs[i], PcaMat));
			}

			FldMat = PortalUtilities.TrainFLD(PcaTrainVecs, TrainLabels, -1);

			// ULabels follows the HashSet's enumeration order, and centroids and Threshes are
			// indexed in that same order.
			HashSet<Int32> ulabels = new HashSet<Int32>(TrainLabels);

			ULabels = new Int32[ulabels.Count];

			int ind = 0;

			foreach (Int32 label in ulabels)
			{
				ULabels[ind] = label;
				ind++;
			}

			centroids.Clear();
			Threshes.Clear();

			int numOfClasses = ULabels.Length;

			for (int i = 0; i < numOfClasses; i++)
			{
				var meanColumn = MatrixOperations.Mean(PcaTrainVecs, TrainLabels.ToArray(), ULabels[i]);
				var meanRow = MatrixOperations.MatrixTranspose(meanColumn);

				centroids.Add(new List<double>(meanRow[0]));
			}

			List<double> dists = new List<double>();

			for (int i = 0; i < numOfClasses; i++)
			{
				dists.Clear();

				for (int j = 0; j < TrainLabels.Count; j++)
				{
					if (ULabels[i] == TrainLabels[j])
					{
						dists.Add(PortalUtilities.eucDist(PcaTrainVecs[j], centroids[i].ToArray()));
					}
				}

				var SigmaN = PortalUtilities.StdDev(dists.ToArray());

				// Each class threshold is the standard deviation of its members' distances to the
				// centroid, scaled by SigmaC: a spread of 0.4 with SigmaC 3 gives 1.2.
				Threshes.Add(SigmaN * Settings.SigmaC);
			}

			Validate();

			// Returns the number of files read, not the number of windows.
			return files.Count();
		}

		/// <summary>
		/// Measures per-class accuracy on the training set. Each training PCA vector is assigned to
		/// its nearest centroid and counts as correct when it gets its own label. Each rate is
		/// correct/total for that ULabels position and is also printed to the console.
		/// </summary>
		public double[] Validate()
		{
			int classesNum = ULabels.Length;

			double[] rates = new double[classesNum];
			double[] totals = new double[classesNum];

			int index = -1;

			for (int i = 0; i < PcaTrainVecs.Count; i++)
			{
				for (int j = 0; j < classesNum; j++)
				{
					if (TrainLabels[i] == ULabels[j])
					{
						index = j;
					}
				}

				totals[index]++;
				double[] dists;

				if (getDistsToPca(PcaTrainVecs[i], out dists) == TrainLabels[i])
				{
					rates[index]++;
				}
			}

			for (int i = 0; i < classesNum; i++)
			{
				rates[i] = rates[i] / totals[i];
				Console.WriteLine("Class " + i + " rate: " + rates[i]);
			}

			return rates;
		}

		void AddTrainVec(List<double[]> data, Int32 label)
		{
			List<double> features = new List<double>();

			for (int i = 0; i < data.Count; i++)
			{
				// PreprocessChannel subtracts the mean in place, so the arrays in data are
				// modified.
				var sp = PreprocessChannel(data[i]);
				features.AddRange(sp);
			}

			TrainVecs.Add(features.ToArray());
			TrainLabels.Add(label);
		}

		private double[] PreprocessChannel(double[] data)
		{
			var dataLength = data.Count();

			var mean = data.Mean();

			for (int i = 0; i < dataLength; i++)
			{
				data[i] -= mean;
			}

			return PortalUtilities.getSpectrum(data, (int)this.Frequency, Settings.LowFreq, Settings.HighFreq, 0);
		}

		int getDistsToPca(double[] pcaVec, out double[] dists)
		{
			int classesNum = ULabels.Length;

			List<double> distsTo = new List<double>();

			for (int i = 0; i < classesNum; i++)
			{
				distsTo.Add(PortalUtilities.eucDist(pcaVec, centroids[i].ToArray()));
			}

			// Sorting (distance, index) pairs puts the nearest centroid's index first. Because
			// OrderBy is stable, a tie goes to the lower index.
			List<int> indexesByDistance = distsTo.Select((x, i) => new KeyValuePair<double, int>(x, i)).OrderBy(x => x.Key)
				.ToList().Select(x => x.Value).ToList();

			dists = distsTo.ToArray();

			return ULabels[indexesByDistance[0]];
		}

		internal override void OnSettingsChanged(string name)
		{
			string lowerName = name.ToLower();

			// The checks are substring matches on the lower-cased name, so LowFreq, HighFreq,
			// NPca, winSize and step trigger Rebuild, while SigmaC and kNear do not.
			if (lowerName.Contains("freq") || lowerName.Contains("pca") || lowerName.Contains("win") || lowerName.Contains("step"))
			{
				Rebuild();
			}
		}

		public override int Classify(Double[,] data)
		{
			int nChannels = data.GetLength(0);
			int nSamples = data.GetLength(1);

			// -1 also until a training has built the centroids (Rebuild drops them), as the engine
			// wrapper does.
			if (nChannels == 0 || nSamples == 0 || centroids.Count == 0)
			{
				return -1;
			}

			// A length mismatch only prints a warning, and processing carries on with nSamples.
			if (nSamples != RequiredSampleLength())
			{
				Console.WriteLine("WARNING! Wrong size of data buffer passed for processing!");
			}

			List<double[]> rawData = new List<double[]>();

			for (int i = 0; i < nChannels; i++)
			{
				double[] channelData = new double[nSamples];

				for (int j = 0; j < nSamples; j++)
				{
					channelData[j] = data[i, j];
				}

				rawData.Add(channelData);
			}

			List<double> features = new List<double>();

			for (int i = 0; i < nChannels; i++)
			{
				features.AddRange(PreprocessChannel(rawData[i]));
			}

			// Applies the training z-score per feature: feature i uses Means[i] and Stds[i].
			for (int i = 0; i < features.Count; i++)
			{
				features[i] = features[i] - Means[i];
				features[i] = features[i] / Stds[i];
			}

			double[] pca_vec = PortalUtilities.ProcessPCA(features.ToArray(), PcaMat);

			double[] dists;
			Int32 result = getDistsToPca(pca_vec, out dists);

			// The centroid distances are handed to CallGraphicsEvent before the label is returned.
			CallGraphicsEvent(dists);

			return result;
		}

		public override void Rebuild()
		{
			// Replaces the training lists and centroids with empty ones. Means, Stds, PcaMat and
			// ULabels are left as they were.
			TrainVecs = new List<double[]>();
			TrainLabels = new List<Int32>();
			centroids = new List<List<double>>();
			Threshes = new List<double>();
		}

		public override int RequiredSampleLength()
		{
			// Window length in samples, truncated: 2 s at 250 Hz gives 500.
			return (int)(Settings.winSize * Frequency);
		}
	}
}

/*
 * Lets the portal train and classify through a compiled MATLAB engine. Rebuild turns the mode,
 * sampling frequency and settings into a numeric vector, converts it once to an MWArray, and
 * resets the carried state hOld1. _train and Classify pass that array to the train or test routine
 * for the current mode. Training stores the routine's result in trainres, and Classify hands it
 * back together with hOld1, which some modes refresh from each test result. The constructor calls
 * Rebuild, so the array exists before any train or classify call.
 */
using MathWorks.MATLAB.NET.Arrays;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using PortalEngine;
using System;
using System.Linq;
using System.Windows;

namespace Portal
{
	public class PortalEngineWrapper : BasePortal<OriginalPortalSettings>
	{
		protected PortalEngine.PortalEngine Engine;

		protected double[] NumericSettings;
		protected MWArray NumericSettingsMatlab;

		/// <summary>
		/// Result of the last training routine, passed back unchanged to every test call.
		/// </summary>
		private MWArray trainres;
		/// <summary>
		/// State carried between successive Classify calls. For Euclid, CanyonKNN and KNN it is
		/// replaced by element (1,2) of each test result.
		/// </summary>
		private MWArray hOld1;
		private MWArray hOld4;

		public PortalEngineWrapper(String settingsFolder, double frequency) : base(settingsFolder, frequency)
		{
			Engine = new PortalEngine.PortalEngine();

			Rebuild();
		}

		internal override int _train(String folder)
		{
			// A blank folder trains nothing and returns 0.
			if (StringExtender.IsNullOrWhiteSpace(folder))
			{
				return 0;
			}

			// Makes sure the folder passed to the engine ends with a backslash, so "rec" becomes
			// "rec\".
			if (!folder.EndsWith("\\"))
			{
				folder += "\\";
			}

			try
			{
				// Every training routine gets the same three arguments: the folder, the array
				// built by Rebuild, and a 1x1 zero matrix.
				switch (Settings.Mode)
				{
					case PortalMode.Euclid:
						trainres = Engine.trainEuclid(folder, NumericSettingsMatlab, (MWNumericArray) new double[1, 1]);
						break;
					case PortalMode.CanyonWithoutOptimization:
						trainres = Engine.trainFineCwithoutOPT(folder, NumericSettingsMatlab, (MWNumericArray) new double[1, 1]);
						break;
					case PortalMode.Canyon:
						trainres = Engine.trainFineC(folder, NumericSettingsMatlab, (MWNumericArray) new double[1, 1]);
						break;
					case PortalMode.CanyonKNN:
						trainres = Engine.trainFineCknn(folder, NumericSettingsMatlab, (MWNumericArray) new double[1, 1]);
						break;
					case PortalMode.KNN:
						trainres = Engine.trainFineKnn(folder, NumericSettingsMatlab, (MWNumericArray) new double[1, 1]);
						break;
					default:
						break;
				}

				// Element (1,1) of the training result is read with MWArray's 1-based indexing and
				// truncated to the returned integer. hOld1 is then reset, so the first Classify
				// after training starts from zero.
				var result = (Int32) ((double[,]) trainres[1, 1].ToArray())[0, 0];
				hOld1 = (MWNumericArray) new double[1, 1] {{0}};
				return result;
			}
			catch (Exception exception)
			{
				// Failures are shown to the user in a message box, and the method returns 0
				// instead of throwing.
				MessageBox.Show("ошибка обучения " + exception);
			}

			return 0;
		}

		public override int Classify(double[,] data)
		{
			// The test routines take the plot flag as 1 or 0.
			var plot = Settings.Plot ? 1 : 0;

			// Returns -1 until a training call has stored a result; a Mode change drops it.
			if (trainres != null)
			{
				MWArray result = null;

				switch (Settings.Mode)
				{
					case PortalMode.Euclid:
						result = Engine.testEuclid((MWNumericArray) data, NumericSettingsMatlab, trainres, hOld1, plot);
						hOld1 = result[1, 2];
						break;
					case PortalMode.CanyonWithoutOptimization:
						// Both Canyon modes zero hOld1 before each call and keep nothing from the
						// result, so no state carries over between windows through it.
						hOld1 = 0;
						result = Engine.testFineC((MWNumericArray) data, NumericSettingsMatlab, trainres, hOld1, plot);
						break;
					case PortalMode.Canyon:
						hOld1 = 0;
						result = Engine.testFineC((MWNumericArray) data, NumericSettingsMatlab, trainres, hOld1, plot);
						break;
					case PortalMode.CanyonKNN:
						result = Engine.testFineCknn((MWNumericArray) data, NumericSettingsMatlab, trainres, hOld1, plot);
						hOld1 = result[1, 2];
						break;
					case PortalMode.KNN:
						result = Engine.testFineKnn((MWNumericArray) data, NumericSettingsMatlab, trainres, hOld1, plot);
						hOld1 = result[1, 2];
						break;
					default:
						break;
				}

				// The label is element (1,1) of the test result, truncated to an int.
				return (Int32) ((double[,]) result[1, 1].ToArray())[0, 0];
			}

			return -1;
		}

		public override void Rebuild()
		{
			// Each mode has its own vector length and layout, and slots that are not set stay 0.
			// Every mode fills slot 0 (frequency) and slot 3 (LenAnal), but Sigma reaches only
			// CanyonKNN and KNN, at slot 8. Euclid truncates the frequency, so 250.5 becomes 250.
			switch (Settings.Mode)
			{
				case PortalMode.Euclid:
					NumericSettings = new double[7];
					NumericSettings[0] = (Int32) Frequency;
					NumericSettings[1] = 128;
					NumericSettings[2] = 64;
					NumericSettings[3] = Settings.LenAnal;
					NumericSettings[4] = 30;
					NumericSettings[5] = 3;
					NumericSettings[6] = 2;
					break;
				case PortalMode.CanyonWithoutOptimization:
					NumericSettings = new double[10];
					NumericSettings[0] = Frequency;
					NumericSettings[3] = Settings.LenAnal;
					NumericSettings[5] = 40;
					break;
				case PortalMode.Canyon:
					NumericSettings = new double[10];
					NumericSettings[0] = Frequency;
					NumericSettings[3] = Settings.LenAnal;
					NumericSettings[5] = 40;
					break;
				case PortalMode.CanyonKNN:
					NumericSettings = new double[10];
					NumericSettings[0] = Frequency;
					NumericSettings[3] = Settings.LenAnal;
					NumericSettings[5] = 20;
					NumericSettings[8] = Settings.Sigma;
					NumericSettings[9] = 80;
					break;
				case PortalMode.KNN:
					NumericSettings = new double[10];
					NumericSettings[0] = Frequency;
					NumericSettings[1] = 128;
					NumericSettings[2] = 64;
					NumericSettings[3] = Settings.LenAnal;
					NumericSettings[4] = 30;
					NumericSettings[5] = 3;
					NumericSettings[6] = 3;
					NumericSettings[7] = 3;
					NumericSettings[8] = Settings.Sigma;
					NumericSettings[9] = 8;
					break;
				default:
					// An unknown mode throws here; when this happens inside the constructor,
					// construction fails.
					throw new NotImplementedException();
			}

			NumericSettingsMatlab = (MWNumericArray) NumericSettings;

			hOld1 = (MWNumericArray) new double[1, 1] {{0}};
		}

		/// <summary>
		/// Any settings change, including Plot, rebuilds the vector and resets the carried state.
		/// A Mode change also drops the training result, which only its own mode's test routine reads.
		/// </summary>
		internal override void OnSettingsChanged(String name)
		{
			if (name == "Mode") trainres = null;
			Rebuild();
		}

		/// <summary>
		/// Classify expects windows of LenAnal samples, which is 128 by default.
		/// </summary>
		public override int RequiredSampleLength()
		{
			return Settings.LenAnal;
		}
	}
}

/*
 * Settings for the centroid-based portal: spectrum band limits, PCA component count, window length
 * and step in seconds, a threshold multiplier and a neighbour count. Every property follows one
 * pattern. The setter clamps to its static Minimum/Maximum, returns silently if the clamped value
 * equals the stored one, and otherwise stores it and calls ChangedProperty with the property's
 * name. A static Step field accompanies each range, but this class itself never reads them.
 */
namespace Portal
{
	public class PortalKNNSettings : BasePortalSettings
	{
		public static double LowFreqMinimum = 0;
		public static double LowFreqMaximum = 10;

		public static double LowFreqDefault = 3;
		public static double LowFreqStep = 0.5;

		private double _LowFreq = LowFreqDefault;

		public double LowFreq
		{
			get => _LowFreq;
			set
			{
				// Setting LowFreq to 12 stores 10, and -1 stores 0. The two band limits are
				// clamped independently, and neither setter compares against the other.
				if (value < LowFreqMinimum)
				{
					value = LowFreqMinimum;
				}
				else if (value > LowFreqMaximum)
				{
					value = LowFreqMaximum;
				}

				if (value == _LowFreq)
				{
					return;
				}

				_LowFreq = value;
				ChangedProperty("LowFreq");
			}
		}

		public static double HighFreqMinimum = 1;
		public static double HighFreqMaximum = 100;

		public static double HighFreqDefault = 45;
		public static double HighFreqStep = 0.5;

		private double _HighFreq = HighFreqDefault;

		public double HighFreq
		{
			get => _HighFreq;
			set
			{
				if (value < HighFreqMinimum)
				{
					value = HighFreqMinimum;
				}
				else if (value > HighFreqMaximum)
				{
					value = HighFreqMaximum;
				}

				if (value == _HighFreq)
				{
					return;
				}

				_HighFreq = value;
				ChangedProperty("HighFreq");
			}
		}

		public static int NPcaMinimum = 5;
		public static int NPcaMaximum = 100;

		public static int NPcaDefault = 40;
		public static int NPcaStep = 1;

		private int _NPca = NPcaDefault;

		public int NPca
		{
			get => _NPca;
			set
			{
				// NPca is the component count passed to PCA training, from 5 to 100.
				if (value < NPcaMinimum)
				{
					value = NPcaMinimum;
				}
				else if (value > NPcaMaximum)
				{
					value = NPcaMaximum;
				}

				if (value == _NPca)
				{
					return;
				}

				_NPca = value;
				ChangedProperty("NPca");
			}
		}

		public static double stepMinimum = 0.05;
		public static double stepMaximum = 5;

		public static double stepDefault = 0.2;
		public static double stepStep = 0.05;

		private double _step = stepDefault;

		public double step
		{
			get => _step;
			set
			{
				// step and winSize are in seconds. PortalKNN multiplies them by the sampling
				// frequency and truncates, so step 0.05 at 250 Hz becomes 12 samples.
				if (value < stepMinimum)
				{
					value = stepMinimum;
				}
				else if (value > stepMaximum)
				{
					value = stepMaximum;
				}

				if (value == _step)
				{
					return;
				}

				_step = value;
				ChangedProperty("step");
			}
		}

		public static double winSizeMinimum = 1;
		public static double winSizeMaximum = 4;

		public static double winSizeDefault = 2;
		public static double winSizeStep = 0.5;

		private double _winSize = winSizeDefault;

		public double winSize
		{
			get => _winSize;
			set
			{
				if (value < winSizeMinimum)
				{
					value = winSizeMinimum;
				}
				else if (value > winSizeMaximum)
				{
					value = winSizeMaximum;
				}

				if (value == _winSize)
				{
					return;
				}

				_winSize = value;
				ChangedProperty("winSize");
			}
		}

		#region SigmaC
		public static double SigmaCMinimum = 0.5;
		public static double SigmaCMaximum = 5;
		public static double SigmaCDefault = 3;
		public static double SigmaCStep = 0.5;

		private double _SigmaC = SigmaCDefault;

		public double SigmaC
		{
			get => _SigmaC;
			set
			{
				// SigmaC scales each class's distance spread into its threshold during training.
				// PortalKNN does not rebuild when it changes.
				if (value < SigmaCMinimum)
				{
					value = SigmaCMinimum;
				}
				else if (value > SigmaCMaximum)
				{
					value = SigmaCMaximum;
				}

				if (value == _SigmaC)
				{
					return;
				}

				_SigmaC = value;
				ChangedProperty("SigmaC");
			}
		}
		#endregion

		#region kNear
		public static int kNearMinimum = 10;
		public static int kNearMaximum = 200;

		public static int kNearDefault = 80;
		public static int kNearStep = 10;

		private int _kNear = kNearDefault;

		public int kNear
		{
			get => _kNear;
			set
			{
				// Clamped like the others: 5 becomes 10 and 250 becomes 200.
				if (value < kNearMinimum)
				{
					value = kNearMinimum;
				}
				else if (value > kNearMaximum)
				{
					value = kNearMaximum;
				}

				if (value == _kNear)
				{
					return;
				}

				_kNear = value;
				ChangedProperty("kNear");
			}
		}
		#endregion
	}
}

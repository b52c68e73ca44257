/*
 * Holds the settings for the engine-backed portal: the classification mode, a sigma clamped to
 * 0.1–50, an analysis length clamped to 1–512 samples, and a plot flag. Each setter passes its
 * property name to ChangedProperty, and PortalEngineWrapper.OnSettingsChanged compares against
 * these names.
 */
using System;


namespace Portal
{
	public class OriginalPortalSettings : BasePortalSettings
	{
		private PortalMode _Mode = ModeDefault;

		public PortalMode Mode
		{
			get => _Mode;
			// Unlike Sigma and LenAnal, Mode and Plot notify on every assignment, even when the
			// value is unchanged.
			set
			{
				_Mode = value;
				ChangedProperty("Mode");
			}
		}

		public static PortalMode ModeDefault = PortalMode.CanyonKNN;

		public static double SigmaMinimum = 0.1;
		public static double SigmaMaximum = 50;
		public static double SigmaDefault = 3;
		public static double SigmaStep = 0.1;

		private double _sigma = SigmaDefault;

		public double Sigma
		{
			get => _sigma;
			set
			{
				// Out-of-range values are clamped, not rejected: 0.05 is stored as 0.1 and 60 as
				// 50. A clamped value equal to the stored one returns before ChangedProperty, so
				// no notification fires.
				if (value < SigmaMinimum)
				{
					value = SigmaMinimum;
				}
				else if (value > SigmaMaximum)
				{
					value = SigmaMaximum;
				}

				if (value == _sigma)
				{
					return;
				}

				_sigma = value;
				ChangedProperty("Sigma");
			}
		}

		#region LenAnal
		public static int LenAnalMinimum = 1;
		public static int LenAnalMaximum = 512;
		public static int LenAnalDefault = 128;

		private int _LenAnal = LenAnalDefault;

		public int LenAnal
		{
			get => _LenAnal;
			set
			{
				if (value < LenAnalMinimum)
				{
					value = LenAnalMinimum;
				}
				else if (value > LenAnalMaximum)
				{
					value = LenAnalMaximum;
				}

				if (value == _LenAnal)
				{
					return;
				}

				_LenAnal = value;
				ChangedProperty("LenAnal");
			}
		}
		#endregion


		public static Boolean PlotDefault = false;

		private Boolean _Plot = PlotDefault;

		public Boolean Plot
		{
			get => _Plot;
			set
			{
				_Plot = value;
				ChangedProperty("Plot");
			}
		}




	}
}

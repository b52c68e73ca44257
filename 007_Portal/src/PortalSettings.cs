using System;
using GardeVex.MVVM;
using GardeVex.MVVM.Classes;
using GardeVex.Classes.EventArguments;
using SignalManagement.Devices.Kardi3;


namespace Portal
{
	/// <summary>
	/// Application-wide settings loaded from and saved to Settings.xml.
	/// </summary>
	public class PortalSettings : SettingsBase
	{
		public PortalSettings() : base("Settings.xml")
		{
		}

		private String _lastProfile;

		[NotVisibleInUI]
		public String LastProfile
		{
			get { return _lastProfile; }
			set
			{
				_lastProfile = value;
				ChangedProperty("LastProfile");
			}
		}

		#region RecommendedRecordDuration
		/// <summary>
		/// Record duration in seconds, clamped to 1..100.
		/// </summary>
		public static Double RecommendedRecordDurationMinimum = 1.0;
		public static Double RecommendedRecordDurationMaximum = 100.0;

		public static Double RecommendedRecordDurationDefault = 10.0;
		public static Double RecommendedRecordDurationStep = 0.5;

		private Double _RecommendedRecordDuration = RecommendedRecordDurationDefault;

		public Double RecommendedRecordDuration
		{
			get => _RecommendedRecordDuration;
			set
			{
				if (value < RecommendedRecordDurationMinimum)
				{
					value = RecommendedRecordDurationMinimum;
				}
				else if (value > RecommendedRecordDurationMaximum)
				{
					value = RecommendedRecordDurationMaximum;
				}

				if (value == _RecommendedRecordDuration)
				{
					return;
				}

				_RecommendedRecordDuration = value;
				ChangedProperty("RecommendedRecordDuration");
			}
		}
		#endregion

		public static String Kardi3AddressDefault = Kardi3Device.Address;

		private String _kardi3Address = Kardi3AddressDefault;

		/// <summary>
		/// Network address of the KARDI3 recorder that the device search opens.
		/// </summary>
		public String Kardi3Address
		{
			get => _kardi3Address;
			set
			{
				_kardi3Address = value;
				ChangedProperty("Kardi3Address");
			}
		}

		public static PortalEngines EngineDefault = PortalEngines.MATLAB;

		private PortalEngines _Engine = EngineDefault;

		public event EventHandler EngineChanged;

		/// <summary>
		/// Always raises both the property notification and EngineChanged, even when the value is
		/// unchanged; EngineChanged is sent with null event arguments.
		/// </summary>
		public PortalEngines Engine
		{
			get => _Engine;
			set
			{
				_Engine = value;
				ChangedProperty("Engine");
				EventHelper.Call(EngineChanged, this, null);
			}
		}
	}
}

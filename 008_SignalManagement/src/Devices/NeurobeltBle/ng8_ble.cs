/*
 * Enumerations for the BLE sensor interface: kinds of data a sensor reports, per-packet flags,
 * sensor models, and result codes.
 */
using ng8ble;
using SignalManagement.Devices;
using System.Windows.Threading;

namespace SignalManagement.Devices.NeurobeltBle
{
	public enum BleSensorDataType
	{
		DataTypeEEG,
		DataTypeAccelerometer,
		DataTypeDynamometer,
		DataTypeHeartRate,
		DataTypeCalibrationValues,
		DataTypeTemperature,
		DataTypeMyogram,
		DataTypeMyogramDebug,
		DataTypeSpectrogram,
		DataTypeRlve,
		DataTypeBloodPressure,
	};

	public enum BleSensorFlags
	{
		/// <summary>
		/// The flag values are distinct bits, so one value can mark both a packet error and a sync
		/// event.
		/// </summary>
		FlagsPacketError = 0x1,
		FlagsSyncEvent = 0x2
	};

	public enum BleSensorType
	{
		SensorEEG8,
		SensorLG_FM,
		SensorHRM,
		SensorLG_HM,
		SensorRLVE,
		SensorBloodPressure
	};

	public enum BleSensorsResult
	{
		/// <summary>
		/// Zero means success and every failure code is negative, so any result below zero is an
		/// error.
		/// </summary>
		BLE_SENSORS_RESULT_OK = 0,
		BLE_SENSORS_RESULT_ERROR = -1,
		BLE_SENSORS_HANDLE_NOT_FOUND = -2,
		BLE_SENSORS_BUFFER_SMALL = -3,
		BLE_SENSORS_DEVICE_NOT_FOUND = -4
	};
}

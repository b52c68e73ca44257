/*
 * Declares the P/Invoke entry points of BleSensorsWrapper.dll, used to open a session, list
 * devices, read their status and channel configuration, start and stop them, and read or write
 * integer data. Open and OpenEx write a session handle through their ref parameter, and the other
 * calls take that handle by value. Calls that take an array also pass its length, and returnCount
 * receives the number of entries the native side filled.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Branelor.BleBelt.Wrapper.Native
{
    public static class BleSensorsNative
    {
        /// <summary>
        /// The library is loaded on the first call to any of these methods, so a missing DLL shows
        /// up at that point as DllNotFoundException.
        /// </summary>
        private const string DllPath = "BleSensorsWrapper.dll";       

        //Initialisation
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsOpen(ref int handle);

        //Initialisation
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsOpenEx(ref int handle, [In] BleSensorType[] sensorTypes, int lenght);

        //Закрыть
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsClose(int handle);

        //Получить список устройств
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsGetList(int handle, BleSensorType type, bool onlineOnly, [In][Out] DeviceInfoNative[] devices, int lenght, ref int returnCount);

        //Получить параметры устройства  
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsGetDeviceStatus(int handle, ref DeviceInfoNative device, ref DeviceStatus status);

        //Получить конфигурацию каналов
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsGetChannelConfig(int handle, ref DeviceInfoNative device, [In][Out]DeviceChannelConfig[] channelConfigs, int lenght, ref int returnCount);

        //Включить
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsStart(int handle, ref DeviceInfoNative device);

        //Выключить
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsStop(int handle, ref DeviceInfoNative device);

        //Читать данные
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsRead(int handle, ref DeviceInfoNative device, BleSensorDataType dataType, [In][Out]int[] data, int lenght, ref int returnCount);        

        //Записать данные
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsWrite(int handle, ref DeviceInfoNative device, BleSensorDataType dataType, [In][Out]int[] data, int lenght);

        /// <summary>
        /// Passes a list of sensor types with its length, in the same way as OpenEx.
        /// </summary>
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleSensorsSetFilter(int handle, [In] BleSensorType[] sensorTypes, int lenght);

        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern int BleStopDiscovering(int handle);

        /// <summary>
        /// The native side writes into a buffer sized from the capacity of buf, so set that
        /// capacity to at least lenght before the call.
        /// </summary>
        [DllImport(DllPath, CharSet = CharSet.Unicode)]
        public static extern void BleSensorsGetLastError(StringBuilder buf, int lenght);
    }
}

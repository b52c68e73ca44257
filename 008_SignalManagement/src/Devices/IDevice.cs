/*
 * Declares the contract each acquisition device implements: channel counts and rates, identity,
 * start/stop/pause control, and events that push blocks of samples. IDeviceItems covers device
 * discovery and the observable list of devices it fills.
 */
using System;
using System.Collections.ObjectModel;

namespace SignalManagement.Devices
{
    public interface IDevice
    {
        int NumberEEG { get; }
        int NumberAUX { get; }
        double RateEeg { get; }
        double RateAux { get; }

        string Serial { get; set; }

        uint ID { get; }

        int Interval { get; set; }
        DeviceType DeviceType { get; }

        event DeviceSwitchEventHandler DeviceSwitchEvent;
        event NewDataEventHandler NewDataEvent;
        void Start();
        void Stop();
        void Pause();
        bool IsReady { get; }
        void SetFrequency(double samplingRate);
    }

    public enum DeviceType
    {
        NVX,
        Kardi3,
        NeurobeltZigBee,
        NeurobeltZigBeeV1,
        NeurobeltBle,
        NeurobeltBle2,
        VirtualDevice,
        FileReaderDevice,
        TestSinusOscillator,
        RmsKardi3Device,
        RmsFileReaderDevice,
        Ng8Device
    };

    public interface IDeviceItems
    {

        /// <summary>
        /// Both search outcomes use plain EventHandler, so no device details travel with the event
        /// itself.
        /// </summary>
        event EventHandler DeviceFindedEvent;
        event EventHandler DeviceNotFindedEvent;
        void StartSearch();
        void StopSearch();
        ObservableCollection<Device> AcquisitionDevices { get; }
    }

    /// <summary>
    /// Samples arrive as an array of arrays, so each inner array can have its own length.
    /// </summary>
    public delegate void NewDataEventHandler(object sender, double[][] data);
    public delegate void NewDeviceEventHandler();
}

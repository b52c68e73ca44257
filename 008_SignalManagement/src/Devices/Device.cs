using System;

namespace SignalManagement.Devices
{
    /// <summary>
    /// Base of every acquisition device. A device fills NumberEEG, NumberAUX and RateEeg, sets
    /// _isReady once it can deliver, and raises NewDataEvent with blocks of [channel][sample]
    /// while _isStarted is set. _interval is the delivery period and _duration the time already
    /// delivered, both in ms.
    /// </summary>
    public abstract class Device : IDevice, IDisposable
    {
        protected bool _isReady;
        protected bool _isStarted;
        protected int _interval = 100;
        protected double _duration;

        protected Device(DeviceType deviceType)
        {
            DeviceType = deviceType;
        }

        public int NumberEEG { get; protected set; }
        public int NumberAUX { get; protected set; }
        public double RateEeg { get; protected set; }
        public double RateAux { get; protected set; }
        public string Serial { get; set; }
        public uint ID { get; protected set; }
        public DeviceType DeviceType { get; private set; }
        public bool IsReady { get { return _isReady; } }
        public bool IsStarted { get { return _isStarted; } }

        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public event DeviceSwitchEventHandler DeviceSwitchEvent;
        public event NewDataEventHandler NewDataEvent;

        protected void OnNewDataEvent(double[][] data)
        {
            var handler = NewDataEvent;
            if (handler != null) handler(this, data);
        }

        public virtual void Start()
        {
            _isStarted = true;
            DeviceSwitchEvent?.Invoke(true);
        }

        public virtual void Stop()
        {
            _isStarted = false;
            DeviceSwitchEvent?.Invoke(false);
        }

        /// <summary>Switches between running and paused.</summary>
        public virtual void Pause()
        {
            _isStarted = !_isStarted;
        }

        public virtual void Dispose()
        {
            if (_isStarted) Stop();
        }

        public virtual void SetFrequency(double samplingRate)
        {
        }

        /// <summary>The device's delivery loop, run on its own thread.</summary>
        protected virtual void ReceiveData(object duration)
        {
        }
    }
}

using System.Threading;

namespace SignalManagement.Devices.Kardi3
{
    /// <summary>
    /// A KARDI3 recorder opened by IP through the KARDI3 driver wrapper. Started, it polls the
    /// driver every Interval ms and raises NewDataEvent with what the driver has buffered.
    /// </summary>
    public class Kardi3Device : Device
    {
        /// <summary>
        /// The recorder's address, opened by the search and by the constructor without one; the
        /// program sets it from its settings (loopback until the recorder's address is entered).
        /// </summary>
        public static string Address = "127.0.0.1";

        private readonly KARDI3 _kardi3;
        private readonly object _lock = new object();

        public Kardi3Device()
            : this(Address)
        {
        }

        public Kardi3Device(string ip)
            : base(DeviceType.Kardi3)
        {
            _kardi3 = new KARDI3(ip);
            ID = _kardi3.ID;
            NumberEEG = (int)_kardi3.NumberEEG;
            RateEeg = _kardi3.FrequencyEEG;
            Serial = ip;
            _isReady = ID != 0;
        }

        public override void Start()
        {
            lock (_lock)
            {
                _kardi3.InitReceiving();
                base.Start();
            }
            new Thread(ReceiveData) { Name = "Kardi3", IsBackground = true }.Start();
        }

        public override void Stop()
        {
            lock (_lock)
            {
                if (!_isStarted) return;
                base.Stop();
                _kardi3.StopReceiving();
            }
        }

        /// <summary>Stops the device and closes the recorder.</summary>
        public override void Dispose()
        {
            base.Dispose();
            _kardi3.Dispose();
        }

        protected override void ReceiveData(object duration)
        {
            while (true)
            {
                double[][] data;
                lock (_lock)
                {
                    if (!_isStarted) return;
                    data = (double[][])_kardi3.AcheiveData(_interval);
                }
                if (data != null && data.Length > 0 && data[0].Length > 0)
                    OnNewDataEvent(data);
                Thread.Sleep(_interval);
            }
        }

        public override string ToString()
        {
            return "Kardi3 " + Serial;
        }
    }
}

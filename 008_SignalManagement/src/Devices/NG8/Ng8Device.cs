/*
 * Wraps an ng8_TcpClient as a Device. The constructor creates the client once and subscribes to
 * its samplesEvent, and each sample batch is passed unchanged to OnNewDataEvent. Start gives the
 * client the sampling rate, truncated to int, before starting the base device, and Stop stops the
 * base device before the client. The device starts at 125 Hz with NumberEEG of 8.
 */
using System;
using System.Timers;

using System.Windows.Controls;
using System.Windows;

using ng8ble;

namespace SignalManagement.Devices.NG8
{
    public class Ng8Device : Device
    {
        public ng8_TcpClient _ng8_client;
        private Timer _timer;
        private int _recv_tick = 0;

        /// <summary>
        /// Creates and subscribes a client only when none exists; an existing client is stopped
        /// when isStop is true and is otherwise left as is.
        /// </summary>
        public void ResetPipe(bool isStop)
        {
            if (_ng8_client != null)
            {
                if (isStop)
                {
                    _ng8_client.Stop();
                }
            }
            else
            {
                _ng8_client = new ng8_TcpClient();
                _ng8_client.samplesEvent += on_samplesEvent;
            }
        }


        public Ng8Device()
            : base(DeviceType.Ng8Device)
        {
            _timer = new System.Timers.Timer(100);
            _timer.Enabled = false;
            _timer.Elapsed += _timer_Elapsed;
            ResetPipe(false);
            NumberEEG = 8;
            RateEeg = 125d;
            _isReady = true;
        }
        ~Ng8Device()
        {
        }
        public override void Dispose()
        {
            _ng8_client.Dispose();
            base.Dispose();
        }
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_recv_tick != 0 &&
                (System.Environment.TickCount - _recv_tick) >= 1000)
            {
                ResetPipe(false);
                _recv_tick = 0;
            }
        }
        void _timerCallBack(Object state)
        {
        }
        void on_samplesEvent(object sender, double[][] data)
        {
            OnNewDataEvent(data);
        }

        public override void SetFrequency(double samplingRate)
        {
            RateEeg = samplingRate;
            // NumberEEG is the period in milliseconds, truncated, so 125 Hz gives 8 and 300 Hz
            // gives 3.
            NumberEEG = (int)(1000.0 / samplingRate);
        }
        public static DeviceHelper Helper { get { return DeviceHelper.CreateInstance(DeviceType.Ng8Device); } }
        public override void Start()
        {

            _ng8_client.Start((int)RateEeg);
            base.Start();
        }
        public override void Stop()
        {
            base.Stop();
            _ng8_client.Stop();
        }

    }
}

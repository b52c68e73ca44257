/*
 * Runs the external QtNp8g.exe helper for the lifetime of the list and searches for an NG8 device
 * through it. The helper is started in the constructor and closed in Dispose or the finalizer,
 * with a bounded wait for it to exit. StartSearch starts a 2-second DispatcherTimer. Each tick
 * either adds the single shared Ng8Device once and raises DeviceFindedEvent when its client is
 * connected, or, after 20 seconds, stops and raises DeviceNotFindedEvent.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Threading;

namespace SignalManagement.Devices.NG8
{
    public class Ng8Items : DeviceItems
    {

        private Process _ng8_exe;

        #region инициализация
        public Ng8Items(ObservableCollection<Device> acquisitionDevices = null)
            : base(acquisitionDevices)
        {
            // ng8_start closes any helper already held before launching a new one.
            ng8_start();
        }
        #endregion


        ~Ng8Items()
        {
            ng8_close();
        }

        public override void Dispose()
        {
            ng8_close();

            // Walking from the end keeps RemoveAt from shifting the items still to visit; each
            // device leaves the list before it is disposed, and null entries are only removed.
            for (Int32 i = AcquisitionDevices.Count - 1; i >= 0; i--)
            {
                Device acquisitionDevice;
                acquisitionDevice = AcquisitionDevices[i];
                AcquisitionDevices.RemoveAt(i);
                if (acquisitionDevice == null)
                    continue;



                acquisitionDevice.Dispose();
            }
            base.Dispose();
        }

        private void ng8_start()
        {
            ng8_close();
            //get NG8 directory
            string sNG8_Dir;
            // The helper lives in a QtNp8g folder beside the program, found through the path in
            // the first command-line argument: for a program in folder D, the executable is
            // D\QtNp8g\QtNp8g.exe.
            sNG8_Dir = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]) + "\\QtNp8g";

            //start NG8
            _ng8_exe = new Process();
            _ng8_exe.StartInfo.FileName = sNG8_Dir + "\\QtNp8g.exe";
            // Without EnableRaisingEvents the Exited handler would never run, and ng8_close would
            // wait out its whole limit.
            _ng8_exe.EnableRaisingEvents = true;
            _ng8_exe.Exited += ng8_Exe_Exited;
            _ng8_exe.Start();
        }

        /// <summary>
        /// ng8_close polls the flag set here to learn that the helper has exited.
        /// </summary>
        private void ng8_Exe_Exited(object sender, EventArgs e)
        {
            _is_exe_exited = true;
        }

        uint _exitTime = 0;
        private void ng8_close()
        {
            if (_ng8_exe != null)
            {
                try
                {
                    // Asks the helper to close through its main window, then waits for the Exited
                    // flag. Each pass sleeps 100 ms and adds 100 to _exitTime, giving up once it
                    // reaches 2000, which from 0 is at most 20 passes. Close then frees the
                    // Process object's resources; any exception is swallowed, and the reference is
                    // dropped either way.
                    _ng8_exe.CloseMainWindow();
                    while (!_is_exe_exited)
                    {
                        Thread.Sleep(100);
                        _exitTime += 100;
                        if(_exitTime >= 2000)
                            break;
                    }
                    _ng8_exe.Close();
                }
                catch (Exception exc)
                {
                }
                _ng8_exe = null;
            }
        }

        bool _is_exe_exited = false;
        private static Ng8Items _instance;
        public static DeviceItems Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Ng8Items();
                return _instance;
            }
        }


        public override event EventHandler DeviceFindedEvent;
        public override event EventHandler DeviceNotFindedEvent;

        DispatcherTimer _timer;
        DateTime _timer_start_time;
        Ng8Device _device = null;
        public override void StartSearch()
        {
            if (_device != null)
            {
                // A device kept from an earlier search has its pipe reset before polling restarts.
                _device.ResetPipe(true);
            }
            StartTimer(0);
        }

        public override void StopSearch()
        {
            if (_timer != null)
                StopTimer();
        }

        /// <summary>
        /// A running timer is stopped and replaced, so repeated StartSearch calls do not leave two
        /// timers ticking; the 20-second window restarts from now.
        /// </summary>
        private void StartTimer(int mode)
        {
            if (this._timer != null)
            {
                this._timer.Stop();
                this._timer = null;
            }

            _timer_start_time = DateTime.Now;

            this._timer = new DispatcherTimer();
            this._timer.Interval = TimeSpan.FromMilliseconds(2000);
            this._timer.Tick += SearchTimerTick;
            this._timer.Start();
        }

        private void StopTimer()
        {
            if (this._timer != null)
            {
                this._timer.Stop();
                this._timer = null;
            }
        }

        private void SearchTimerTick(object sender, EventArgs e)
        {
            // With 2-second ticks, the first tick more than 20 s after StartTimer ends the search;
            // StopSearch nulls _timer, so the check below returns before the device is polled.
            if ((DateTime.Now - _timer_start_time).TotalSeconds > 20)
            {
                StopSearch();
                if (DeviceNotFindedEvent != null)
                    DeviceNotFindedEvent(this, null);
            }
            if (this._timer == null)
            {
                return;
            }

            // Created on the first tick and kept across searches, so later searches reuse the same
            // Ng8Device.
            if (_device == null)
                _device = new Ng8Device();
            // On connection it adds the device once, reports it found and stops.
            if (_device._ng8_client._IsConnected)
            {
                // IndexOf keeps a repeated search from adding the same device twice.
                if (AcquisitionDevices.IndexOf(_device) < 0)
                {
                    AcquisitionDevices.Add(_device);
                }
                if (DeviceFindedEvent != null)
                    DeviceFindedEvent(this, null);
                StopSearch();
            }
        }
    }
}

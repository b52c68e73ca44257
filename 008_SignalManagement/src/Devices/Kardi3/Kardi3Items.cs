/*
 * Keeps a single list of found Kardi3 recorders and searches for one on a BackgroundWorker.
 * StartSearch disposes and clears earlier results. The worker then builds a Kardi3Device from the
 * static Kardi3Device.Address away from the calling thread. When it completes, a device whose ID
 * is not 0 is added to AcquisitionDevices and DeviceFindedEvent is raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using SignalManagement.Devices.Neurobelt;

namespace SignalManagement.Devices.Kardi3
{
    public class Kardi3Items : DeviceItems
    {
        private int _dongleId;
        private DispatcherTimer _timer;
        public const string Path = "kardi3_ip_list.xml";
        public List<string> IpList;

        #region инициализация
        public Kardi3Items(ObservableCollection<Device> acquisitionDevices = null)
            : base(acquisitionDevices)
        {
        }

        private static Kardi3Items _instance;
        /// <summary>
        /// Created on first access with no list passed, then reused for every later call.
        /// </summary>
        public static DeviceItems Instance
        {
            get { return _instance ?? (_instance = new Kardi3Items()); }
        }
        #endregion

        protected void Disconnect()
        {
        }


        public override event EventHandler DeviceFindedEvent;

        protected virtual void SearchKardi3InBackground()
        {
            // Only exceptions raised while disposing, clearing or starting the worker reach the
            // catch below, and they are swallowed there.
            try
            {
                // Previous results are closed and dropped before each new search starts, so the
                // recorder they hold can be opened again.
                foreach (var device in AcquisitionDevices)
                    device.Dispose();
                AcquisitionDevices.Clear();
                BackgroundWorker worker = new BackgroundWorker();
                Kardi3Device kardiDevice = null;
                // The device constructor runs on a thread-pool thread, so StartSearch returns at
                // once.
                worker.DoWork += (sender, args) =>
                    {
                        kardiDevice = new Kardi3Device(Kardi3Device.Address);
                    };
                // A device whose ID is still 0 is not added and no event is raised. If the
                // constructor threw, BackgroundWorker hands the exception to this handler in
                // args.Error and kardiDevice stays null, so nothing is added.
                worker.RunWorkerCompleted += (sender, args) =>
                    {
                        if (kardiDevice != null && kardiDevice.ID != 0)
                        {
                            AcquisitionDevices.Add(kardiDevice);
                            if (DeviceFindedEvent != null)
                                DeviceFindedEvent(this, new EventArgs());
                        }
                        worker = null;
                    };
                worker.RunWorkerAsync();
            }
            catch (Exception)
            {

            }
        }


        protected virtual void SearchKardi3()
        {
        }

        /// <summary>
        /// Запустить поиск
        /// </summary>
        public override void StartSearch()
        {
            SearchKardi3InBackground();
        }

        /// <summary>
        /// Остановить поиск
        /// </summary>
        public override void StopSearch()
        {

        }

        /// <summary>
        /// Only a call with all set to true reaches Disconnect.
        /// </summary>
        public override void PowerDown(bool all = false)
        {
            if (all)
                Disconnect();
        }

        protected void ClearUnused(bool all = false)
        {
            if (AcquisitionDevices.Count > 0)
                for (int i = AcquisitionDevices.Count - 1; i >= 0; i--)
                    if (i < AcquisitionDevices.Count)
                    {
                        if (AcquisitionDevices[i] != null)
                        {
                            var neurobeltDevice = AcquisitionDevices[i] as NeurobeltDevice;
                        }
                    }
        }
    }
}

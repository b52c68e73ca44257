/*
 * Replays a recorded EDF file as if it were a live device. Read asks the user for a file, loads
 * every sample, converts it to volts and sets RateEeg and NumberEEG, so constructing the device
 * opens the dialog. Start launches a thread that, every _interval milliseconds, cuts the next
 * _samplesNumber samples per channel at a shared cursor, wraps to the start at the end of the file
 * and raises NewDataEvent. Stop marks the device not ready and resets the FileReaderItems
 * singleton, so the next Start or list lookup reads a file again.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Win32;
using SignalManagement.Analisys;
using SignalManagement.IO;

namespace SignalManagement.Devices.VirtualDevices.FileReaderDevice
{
    public class FileReaderDevice : Device
    {
        private static DeviceHelper _helper;
        private double[][] _data;
        /// <summary>
        /// Read position shared by all channels, advanced by _samplesNumber per block and wrapped
        /// by the length of channel 0.
        /// </summary>
        private int _sourceIndex;
        private int _samplesNumber;
        /// <summary>
        /// With _isReady false, the next Start calls Read and opens the file dialog again.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            _isReady = false;
            VirtualDevices.FileReaderDevice.FileReaderItems.Reload();
        }

        public bool Repeate { get; set; }

        public string[] Labels { get; private set; }

        public static DeviceHelper Helper
        {
            get { return _helper ?? (_helper = DeviceHelper.CreateInstance(DeviceType.FileReaderDevice)); }
        }

        private bool _hasNextData = true;

        /// <summary>
        /// _isReady is set before Read, which clears it again if the dialog is cancelled or loading
        /// fails.
        /// </summary>
        public FileReaderDevice()
            : base(DeviceType.FileReaderDevice)
        {
            _isReady = true;
            Read();
        }

        /// <summary>
        /// Re-reads when a previous Stop or a cancelled dialog left the device not ready, and
        /// returns without starting if the user cancels again.
        /// </summary>
        public override void Start()
        {
            if (!_isReady)
                Read();
            if (!_isReady)
                return;

            var thread = new Thread(ReceiveData) { Name = "second" };
            // Example: an _interval of 100 ms at 250 Hz gives 25 samples per block.
            _samplesNumber = (int)(_interval * RateEeg / 1000);


            base.Start();
            thread.Start();
        }

        public override void Pause()
        {
            base.Pause();
            // A new reader thread is started only when _isStarted is still true after base.Pause.
            if (_isStarted)
            {
                var thread = new Thread(ReceiveData) { Name = "second" };
                thread.Start();
            }
        }

        protected override void ReceiveData(object duration)
        {
            while (_isStarted)
            {
                double[][] data = null;
                try
                {
                    data = new double[NumberEEG][];
                    var samplesFromStart = 0;
                    for (int channel = 0; channel < data.Length; channel++)
                    {
                        data[channel] = new double[_samplesNumber];
                        // The block fits before the end of the recording and is copied in one
                        // piece.
                        if (_sourceIndex + data[channel].Length <= _data[channel].Length)
                        {
                            try
                            {
                                Array.Copy(_data[channel], _sourceIndex, data[channel], 0, data[channel].Length);
                                if ((_sourceIndex + data[channel].Length) >= _data[channel].Length)
                                    _hasNextData = false;
                            }
                            catch (Exception)
                            {

                            }
                        }
                        else
                        {
                            // Wrap example: with 1,000 samples, cursor at 990 and 25-sample
                            // blocks, the 10 tail samples fill slots 0 to 9 and the first 15
                            // samples of the file fill slots 10 to 24, so samplesFromStart is 15.
                            try
                            {
                                samplesFromStart = (_sourceIndex + data[channel].Length) - _data[channel].Length;
                                Array.Copy(_data[channel], _sourceIndex, data[channel], 0, _data[channel].Length - _sourceIndex);
                            }
                            catch (Exception)
                            {
                               
                            }
                            try
                            {
                                Array.Copy(_data[channel], 0, data[channel], _data[channel].Length - _sourceIndex, data[channel].Length - _data[channel].Length + _sourceIndex);
                            }
                            catch (Exception)
                            {
                                
                            }
                        }

                    }
                    _duration += _interval;
                    
                    // After a wrap, _duration restarts at the time of the samples taken from the
                    // file's start: 1000 × 15 / 250 = 60 ms in the example above.
                    if(samplesFromStart != 0)
                        _duration = (1000 * samplesFromStart) / RateEeg;
                }
                catch (Exception)
                {
                    // Any failure while building the block emits this fixed one-channel,
                    // three-sample block instead.
                    data = new[] { new[] { 0.0, 10, 100 } };
                }
                finally
                {
                    // Runs after every block, failed or not: 990 + 25 = 1,015 wraps to 15,
                    // matching the example.
                    _sourceIndex += _samplesNumber;
                    if (_sourceIndex >= _data[0].Length)
                    {
                        _sourceIndex -=  _data[0].Length;
                    }
                    if (data != null)
                        OnNewDataEvent((double[][])data.Clone());
                    Thread.Sleep(_interval);
                }
            }
        }

        public override void Dispose()
        {

        }

        public override string ToString()
        {
            return "File Reader";
        }

        public static string Path = "testEdf.edf";
        /// <summary>
        /// Any failure while reading shows a message and leaves the device not ready.
        /// </summary>
        private void Read()
        {
            try
            {
                var openFile = new OpenFileDialog
                                      {
                                          InitialDirectory = AnalysisCommon.BasePath + "Calsavik\\" + Common.AppName + "\\Records",
                                          Filter = "Edf files |*.edf"

                                      };


                var dialogResult = openFile.ShowDialog();
                // Cancelling or closing the dialog leaves the device not ready.
                if(!(dialogResult.HasValue && dialogResult.Value))
                {
                    _isReady = false;
                    return;
                }

                var header = new EdfHeader(openFile.FileName);
                var edfFile = new EdfFile(openFile.FileName, header, System.IO.FileAccess.Read);
                Labels = header.Signals.Select(element => element.Label.TrimEnd(' ')).ToArray();
                #region Reading
                // Reads the whole recording from second 0: data-record duration times record
                // count.
                _data = edfFile.ReadSeconds(0, header.DurationOfDataRecordSec * header.NumberOfDataRecords);
                edfFile.Close();
                // Each signal is rescaled to volts by its physical dimension: mV × 1e-3, V
                // unchanged, and uV or any other unit × 1e-6.
                for (int i = 0; i < _data.Length; i++)
                {
                    var array = _data[i];
                    for (int j = 0; j < array.Length; j++)
                        if (header.Signals[i].PhysicalDimension.Trim() == "mV")
                            array[j] *= 1e-3;
                        else if (header.Signals[i].PhysicalDimension.Trim() == "V")
                            continue;
                        else if (header.Signals[i].PhysicalDimension.Trim() == "uV")
                            array[j] *= 1e-6;
                        else array[j] *= 1e-6;
                }

                // The rate comes from the first signal only, as samples per data record over
                // record duration; 256 samples in 1-second records give 256.
                RateEeg = header.Signals[0].NumberOfSamplesInEachDataRecord / header.DurationOfDataRecordSec;
                NumberEEG = _data.Length;
                NumberAUX = 0;
                _isReady = true;
 #endregion
            }
            catch (Exception)
            {
                _isReady = false;
                MessageBox.Show("Cannot read test EDF-file");
            }
        }
        /// <summary>
        /// The sample rate follows the file, so requests to change it are ignored.
        /// </summary>
        public override void SetFrequency(double samplingRate)
        {
            
        }
    }
}

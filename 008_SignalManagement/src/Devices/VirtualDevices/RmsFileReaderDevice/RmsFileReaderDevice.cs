/*
 * File player whose own NewDataEvent handler rectifies each block in place and runs every channel
 * through its own low-pass Butterworth filter. Each filter keeps its state from block to block.
 */
using System;
using GardeVex.Mathematics.Filters;
using SignalManagement.Devices.VirtualDevices.FileReaderDevice;

namespace SignalManagement.Devices.VirtualDevices.RmsFileReaderDevice
{
    public class RmsFileReaderDevice : FileReaderDevice.FileReaderDevice
    {
        private readonly IFilter[] _lpfs;
        public RmsFileReaderDevice()
        {
            NewDataEvent += RectifyAndSmooth;
            // Sized by NumberEEG and built with RateEeg after the base constructor has already
            // read the file, so they follow the chosen recording.
            _lpfs = new IFilter[NumberEEG];
            for (int i = 0; i < _lpfs.Length; i++)
            {
                _lpfs[i] = new ButterworthFilter(FilterTypeEnum.LowPass, 2, RateEeg, 1);
            }
        }

        protected void RectifyAndSmooth(object sender, double[][] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    data[i][j] = Math.Abs(data[i][j]);
                }
                // Filtering writes back into the block through ref, so the rectified and smoothed
                // samples replace the originals.
                _lpfs[i].Process(ref data[i]);
            }
        }
    }
}

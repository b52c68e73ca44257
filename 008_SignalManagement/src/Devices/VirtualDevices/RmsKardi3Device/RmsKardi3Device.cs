/*
 * Kardi3 device whose own NewDataEvent handler rescales each block by 1e-9 and passes every
 * channel through a high-pass, a low-pass and a band-stop filter. Each channel keeps its own
 * filter instances from block to block. The filter arrays are sized from NumberEEG and built with
 * RateEeg as the base constructor left them.
 */
using System.Linq;
using GardeVex.Mathematics.Filters;
using SignalManagement.Devices.Kardi3;

namespace SignalManagement.Devices.VirtualDevices.RmsKardi3Device
{
    public class RmsKardi3Device : Kardi3Device
    {
        private IFilter[] _lpf;
        private IFilter[] _hpf;
        private IFilter[] _bsf;
        private readonly IFilter[] _lpfsRms;
        public RmsKardi3Device()
        {
            NewDataEvent += ScaleAndFilter;
            _lpf = new IFilter[NumberEEG];
            _hpf = new IFilter[NumberEEG];
            _bsf = new IFilter[NumberEEG];
            _lpfsRms = new IFilter[NumberEEG];
            for (int i = 0; i < _lpfsRms.Length; i++)
            {
                _lpf[i] = new ButterworthFilter(FilterTypeEnum.LowPass, 10, RateEeg, 200);
                _hpf[i] = new ButterworthFilter(FilterTypeEnum.HighPass, 5, RateEeg, 35);
                _bsf[i] = new NotchFilter(FilterTypeEnum.BandStop, RateEeg, 50, 10);
                // This filter is built but never applied in ScaleAndFilter.
                _lpfsRms[i] = new ButterworthFilter(FilterTypeEnum.LowPass, 2, RateEeg, 1);
            }
        }

        protected void ScaleAndFilter(object sender, double[][] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                // Select builds a new array that replaces the channel in the caller's block; a raw
                // 5,000,000 becomes 0.005.
                data[i] = data[i].Select(element => element * 1E-9).ToArray();
                // The filters run in this order: high-pass, then low-pass, then band-stop, each
                // carrying its state into the next block.
                _hpf[i].Process(ref data[i]);
                _lpf[i].Process(ref data[i]);
                _bsf[i].Process(ref data[i]);
            }
        }
    }
}

/*
 * Six sequential single-precision floats giving rate, resolution and range for the EEG and
 * auxiliary channel groups, laid out for marshalling.
 */
using System.Runtime.InteropServices;


namespace SignalManagement.Devices.NvxBranelor
{
    [StructLayout(LayoutKind.Sequential)]
    struct t_NVXProperty
    {
        public float RateEeg;
        public float RateAux;
        public float ResolutionEeg;
        public float ResolutionAux;        
        public float RangeEeg;
        public float RangeAux;
    }
}

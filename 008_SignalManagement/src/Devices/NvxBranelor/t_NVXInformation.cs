/*
 * Native-layout device identity: a model and a serial number as 32-bit values, followed by the
 * 16-byte production date.
 */
using System;
using System.Runtime.InteropServices;


namespace SignalManagement.Devices.NvxBranelor
{
    [StructLayout(LayoutKind.Sequential)]
    public struct t_NVXInformation
    {
        public UInt32 Model;
        public UInt32 SerialNumber;
        public SYSTEMTIME ProductionDate;        
        
    }
}

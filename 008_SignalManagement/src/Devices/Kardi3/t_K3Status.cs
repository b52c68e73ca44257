/*
 * Six sequential 32-bit fields, 24 bytes for marshalling; only Rate and Ratio are named, and the
 * rest hold their place in the layout.
 */
using System;
using System.Runtime.InteropServices;

namespace SignalManagement.Devices.Kardi3
{
    [StructLayout(LayoutKind.Sequential)]
    public struct t_K3Status
    {
        public UInt32 ReservedA;
        public UInt32 ReservedB;
        public UInt32 ReservedC;
        public UInt32 Rate;
        public UInt32 ReservedD;
        public UInt32 Ratio;
    }
}

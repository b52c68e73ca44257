/*
 * Native-layout parameter block: three 32-bit values, an embedded 16-byte date, three more 32-bit
 * values, then seven reserved ints, all in declared order for marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace SignalManagement.Devices.Kardi3
{
    [StructLayout(LayoutKind.Sequential)]
    public struct t_K3DeviceParam
    {
        public UInt32 Type;
        public UInt32 SerNum;
        public SYSTEMTIME Date;
        public UInt32 ChannelsCount;
        public UInt32 Resolution;
        public UInt32 DiscrTime;

        public int reserved1, reserved2, reserved3, reserved4, reserved5, reserved6, reserved7;
    }

}

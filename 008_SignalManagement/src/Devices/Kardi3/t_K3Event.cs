/*
 * An event record: a type and a sample number, followed by a 16-byte payload.
 */
using System;
using System.Runtime.InteropServices;

namespace SignalManagement.Devices.Kardi3
{
    [StructLayout(LayoutKind.Sequential)]
    public struct t_K3Event
    {
        public UInt32 Type;
        public UInt32 SamplNum;
        public t_K3EventData Data;
    }

    /// <summary>
    /// Every field sits at offset zero, making this a union; size 16 matches the SYSTEMTIME member,
    /// and each UInt32 view overlaps its first four bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct t_K3EventData
    {
        
        [FieldOffset(0)]
        public SYSTEMTIME DateTime;
        [FieldOffset(0)]
        public UInt32 KeyCode;
        [FieldOffset(0)]
        public UInt32 Value;
        [FieldOffset(0)]
        public UInt32 Reserved;
    }
}

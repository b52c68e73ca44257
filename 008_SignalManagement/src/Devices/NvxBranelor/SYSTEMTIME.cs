/*
 * Same sequential layout as Win32 SYSTEMTIME, eight 16-bit fields, declared separately so the NVX
 * native structs can embed it.
 */
using System.Runtime.InteropServices;

namespace SignalManagement.Devices.NvxBranelor
{
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        internal short wYear;
        internal short wMonth;
        internal short wDayOfWeek;
        internal short wDay;
        internal short wHour;
        internal short wMinute;
        internal short wSecond;
        internal short wMilliseconds;
    }
}

/*
 * Mirrors the Win32 SYSTEMTIME layout: eight sequential 16-bit fields, sixteen bytes in all, so it
 * can be marshalled to native calls.
 */
using System.Runtime.InteropServices;

namespace SignalManagement.Devices.Kardi3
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

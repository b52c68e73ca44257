/*
 * Delegate for sample blocks, with the same shape as NewDataEventHandler: a sender plus a jagged
 * double array.
 */
using SignalManagement.Devices;

namespace ng8ble
{
    public delegate void SamplesEventHandler(object sender, double[][] data);
}

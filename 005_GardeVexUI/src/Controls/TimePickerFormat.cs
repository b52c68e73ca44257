/*
 * Defines seven time layouts, each named for the hour, minute, second and millisecond parts it
 * combines.
 */
using System.Windows;
using System.Windows.Controls;

namespace GardeVex.UI.Controls
{
    public enum TimePickerFormat
    {
        H_M = 1100, 
        H_M_S = 1110, 
        H_M_S_Ms = 1111,
        M_S = 110,
        M_S_Ms = 111,
        S_Ms = 11 ,
        S = 10
    }
}

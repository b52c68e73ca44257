/*
 * Holds one numeric matrix value with its X and Y position, raising PropertyChanged on every set
 * so bound views refresh.
 */
using System;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;

namespace LABS.CameraCalibration
{
    public class MatrixCell:INotifyPropertyChanged
    {

        private double _Value;
        public double Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // The event is raised even when the new value equals the old one.
                _Value=value;
                ChangedProperty("Value");
            }
        }

        /// <summary>
        /// Static, so one step value is shared by every cell.
        /// </summary>
        public static double ValueStep;

        private int _X;
        private int _Y;

        public int X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
                ChangedProperty("X");
            }
        }

        public int Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
                ChangedProperty("Y");
            }
        }

        /// <summary>
        /// Applies NonSerialized to the event's backing delegate field, so subscribed handlers are
        /// not serialized with the cell.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            // Passes the property name so listeners know which member changed.
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}

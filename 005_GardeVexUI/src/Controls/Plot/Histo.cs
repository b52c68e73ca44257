/*
 * Holds a name and a color for one series and raises PropertyChanged with the property's name
 * whenever either is set, even to the same value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls.Plot
{
    public class Histo : INotifyPropertyChanged
    {
        private string _name;
        private Color _color;

        /// <summary>
        /// Leaves Name null and Color at its default, and raises no events.
        /// </summary>
        public Histo()
        {
        }

        /// <summary>
        /// Both values go through the setters, so PropertyChanged fires once for each.
        /// </summary>
        public Histo(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperty("Name");
            }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                ChangedProperty("Color");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}

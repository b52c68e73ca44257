/*
 * Holds the display settings of one signal channel and raises PropertyChanged from every setter so
 * that bound views refresh. Most setters notify even when the value is unchanged. YOffset is the
 * exception: it returns early on an equal value, and it also notifies YOffsetMargin because that
 * property is computed from it. Setting Color also rebuilds the drawing pen, so the pen follows
 * the colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using SignalManagement.ExperimentSettings;

namespace SignalManagement.Xaml
{
    public class ChannelVisualInfo : INotifyPropertyChanged
    {
        public int Index
        {
            get { return _Index; }
            set
            {
                _Index = value;
                ChangedProperty("Index");
            }
        }
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                ChangedProperty("Title");
            }
        }
        /// <summary>
        /// Notifies YOffsetMargin as well, because that getter reads YOffset and has no setter of
        /// its own to announce it.
        /// </summary>
        public int YOffset
        {
            get { return _yOffset; }
            set
            {
                if (YOffset == value)
                {
                    return;
                }
                _yOffset = value;
                ChangedProperty("YOffset");
                ChangedProperty("YOffsetMargin");
            }
        }
        public int Bpm
        {
            get { return _Bpm; }
            set
            {
                _Bpm = value;
                ChangedProperty("Bpm");
            }
        }
        public Color Color
        {
            get { return _Color; }
            set
            {
                _Color = value;
                ChangedProperty("Color");
                // The pen width is fixed at 1, and the pen field stays null until Color is set or
                // pen is assigned directly.
                pen = new Pen(value, 1);
            }
        }
        public bool ArtifactEOG
        {
            get { return _ArtifactEOG; }
            set
            {
                _ArtifactEOG = value;
                ChangedProperty("ArtifactEOG");
            }
        }
        public bool ArtifactEMG
        {
            get { return _ArtifactEMG; }
            set
            {
                _ArtifactEMG = value;
                ChangedProperty("ArtifactEMG");
            }
        }
        public ElectrodeType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                ChangedProperty("Type");
            }
        }

        /// <summary>
        /// Moves content vertically by shifting margin from bottom to top while the top and bottom
        /// margins always sum to 20. For example, YOffset 4 gives top 14 and bottom 6, and values
        /// above 10 make the bottom margin negative.
        /// </summary>
        public Thickness YOffsetMargin
        {
            get { return new Thickness(2, 10 + YOffset, 2, 10 - YOffset); }
        }

        private int _Index;
        private string _title;
        private int _yOffset;
        private int _Bpm;
        public Pen pen;
        private Color _Color;
        private bool _ArtifactEOG;
        private bool _ArtifactEMG;
        private ElectrodeType _Type;

        #region Common stuff
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every setter, with the sender always this instance.
        /// </summary>
        public void ChangedProperty(string name)
        {
            GardeVex.Classes.EventArguments.EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}

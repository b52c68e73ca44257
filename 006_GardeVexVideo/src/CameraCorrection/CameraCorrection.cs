/*
 * Base class for per-frame image corrections. Each subclass turns a bitmap into a corrected one
 * through Process, and property changes are announced through PropertyChanged. The XmlInclude list
 * lets an XML-serialized CameraCorrection reference be written and read as either the fisheye or
 * the mirror subclass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using AForge.Imaging.Filters;
using GardeVex.Classes.EventArguments;

namespace GardeVex.Video.CameraCorrection
{
    [Serializable,XmlInclude(typeof(FisheyeCorrection)), XmlInclude(typeof(MirrorCorrection))]
    public abstract class CameraCorrection : INotifyPropertyChanged
    {
        /// <summary>
        /// The event's backing field is marked NonSerialized, so subscribers are not carried along
        /// when an instance is binary-serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        #region Methods

        public abstract Bitmap Process(Bitmap bmp);

        #endregion

        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                ChangedProperty("IsEnabled");
            }
        }
    }
}

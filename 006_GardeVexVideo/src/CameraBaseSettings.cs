using System;
using System.ComponentModel;
using GardeVex.Classes.EventArguments;

namespace GardeVex.Video
{
    /// <summary>Settings a camera is configured with and read back as (ICamera).</summary>
    [Serializable]
    public abstract class CameraBaseSettings : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}

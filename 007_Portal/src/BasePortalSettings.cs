/*
 * Settings base that raises PropertyChanged by name, so an owning portal can save it and react to
 * each edit.
 */
using System.ComponentModel;
using GardeVex.Classes.EventArguments;

namespace Portal
{
    public class BasePortalSettings : INotifyPropertyChanged
    {
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangedProperty(string name) { EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name)); }
    }
}

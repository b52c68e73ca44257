using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;

namespace GardeVex.MVVM
{
    /// <summary>
    /// Settings that load themselves from their XML file when created and save themselves there on
    /// every change. A relative file name is taken from the current directory.
    /// </summary>
    public abstract class SettingsBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Per thread, so a load on one thread does not block saves on another.
        /// </summary>
        [ThreadStatic] private static bool _loading;
        private readonly string _fileName;

        protected SettingsBase(string fileName)
        {
            _fileName = fileName;
            // The deserializer builds a fresh instance through this same constructor. The flag
            // keeps that instance from loading the file again.
            if (_loading || !File.Exists(fileName)) return;
            try
            {
                _loading = true;
                object stored;
                using (var stream = File.OpenRead(fileName))
                    stored = new XmlSerializer(GetType()).Deserialize(stream);
                // Values are copied over from the loaded object. Setters that call ChangedProperty
                // do not save while _loading is set.
                foreach (var property in GetType().GetProperties())
                    if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                        property.SetValue(this, property.GetValue(stored));
            }
            catch (Exception e)
            {
                // A file that fails to load leaves the defaults in place, at least in part; the
                // error goes only to the console.
                Console.WriteLine(e);
            }
            finally
            {
                _loading = false;
            }
        }

        public void Save()
        {
            ObjectSerializer.Save(this, _fileName);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            // Saves are skipped while loading, so reading the file never writes it back.
            if (!_loading)
            {
                try
                {
                    Save();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }
            // Listeners are told even when the save failed.
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}

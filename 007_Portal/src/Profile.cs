/*
 * Holds a file-system path and derives a display title from its last folder segment, raising
 * property-change notifications whenever the path is set.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GardeVex.Classes;

namespace Portal
{
	public class Profile : INotifyPropertyChanged
    {
		
		string _path;

		public string Path
		{
			get { return _path; }
			set
			{
				_path = value;
				ChangedProperty("Path");
			}
		}

		public string Title
		{
			// Takes the last non-empty backslash segment, so "C:\Games\Portal\" gives "Portal"; a
			// null or empty Path gives "undefined".
			get { return (string.IsNullOrEmpty(Path)) ? "undefined" : Path.Split('\\', StringSplitOptions.RemoveEmptyEntries).LastOrDefault(); }
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		public void ChangedProperty(string name)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}

}

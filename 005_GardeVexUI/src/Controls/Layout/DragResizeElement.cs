/*
 * Defines an abstract, serializable rectangle model: position and size in an unspecified
 * coordinate space, plus selection and enabled flags. Each position setter raises PropertyChanged
 * and then OnPositionChanged. The IsSelected setter raises PropertyChanged and then
 * OnSelectedChanged. The event fields are marked NonSerialized, so subscribers such as views are
 * never serialized along with the element. IsSelected and IsEnabled are also excluded from XML and
 * SOAP serialization, so only the geometry is persisted through those serializers.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Xml.Serialization;
using GardeVex.Classes.EventArguments;
using GardeVex.Enums;
using GardeVex.MVVM.Classes;

namespace GardeVex.UI.Controls.Layout
{
	[Serializable]
	public abstract class DragResizeElement : INotifyPropertyChanged
	{
		public DragResizeElement()
		{

		}
		/// <summary>
		/// The field target puts NonSerialized on the compiler-generated delegate field, because an
		/// event itself cannot carry that attribute.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler OnPositionChanged;

		[field: NonSerialized]
		public event EventHandler OnSelectedChanged;

		/// <summary>
		/// Public so that code writing the protected fields directly can still tell listeners that
		/// the geometry moved.
		/// </summary>
		public void CallPosChange()
		{
			if(OnPositionChanged != null) OnPositionChanged(this, null);
		}
		void CallSelectChange()
		{
			if(OnSelectedChanged != null) OnSelectedChanged(this, null);
		}
		private bool _isSelected;

		[SoapIgnore]
		[XmlIgnore]
		[NotVisibleInUI]
		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				// The equality guard means selection listeners hear only real changes, whereas the
				// position setters notify even when the value is the same.
				if(_isSelected == value) return;
				_isSelected = value;
				ChangedProperty("IsSelected");
				CallSelectChange();
			}
		}

		protected double _x;
		protected double _y;
		protected double _width;
		protected double _height;
		protected bool _isEnabled = true;
		[Category("Position")]
		public virtual double X
		{
			get { return _x; }
			set
			{
				_x = value;
				ChangedProperty("X");
				CallPosChange();
			}
		}
		[Category("Position")]
		public virtual double Y
		{
			get { return _y; }
			set
			{
				_y = value;
				ChangedProperty("Y");
				CallPosChange();
			}
		}
		[Category("Position")]
		public virtual double Width
		{
			get { return _width; }
			set
			{
				// Negative sizes are clamped rather than rejected: setting Width to -5 stores 0
				// and still raises both notifications.
				if(value < 0) value = 0;
				_width = value;
				ChangedProperty("Width");
				CallPosChange();
			}
		}
		[Category("Position")]
		public virtual double Height
		{
			get { return _height; }
			set
			{
				if(value < 0) value = 0;
				_height = value;
				ChangedProperty("Height");
				CallPosChange();
			}
		}
		[NotVisibleInUI]
		[SoapIgnore]
		[XmlIgnore]
		public virtual bool IsEnabled
		{
			get { return _isEnabled; }
			set
			{
				_isEnabled = value;
				ChangedProperty("IsEnabled");
			}
		}
		/// <summary>
		/// Reads through the virtual properties rather than the fields, so overrides in derived
		/// classes decide the values returned.
		/// </summary>
		public Rect GetRect()
		{
			return new Rect()
			       {
				       X = X,
				       Y = Y,
				       Height = Height,
				       Width = Width
			       };
		}

		#region INotifyPropertyChanged

		/// <summary>
		///     Происходит при изменении значений свойств этого объекта.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///     Вызывает событие PropertyChanged для последующей передачи подписавшемуся объекту, который необходимо обновить
		/// </summary>
		/// <param name="name">Имя свойства этого объекта, который необходимо обновить, передается в событие PropertyChanged</param>
		public void ChangedProperty(string name)
		{
			EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
		}

		#endregion
	}
}

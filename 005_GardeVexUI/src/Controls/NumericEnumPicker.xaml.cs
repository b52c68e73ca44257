/*
 * Offers the numeric values of an enum type for selection. Assigning SourceEnumType rebuilds Items
 * from that type and selects its first value. SelectedValue is a two-way int, so a bound source
 * receives the choice. Items raises PropertyChanged when replaced so bindings to it pick up the
 * new list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for NumericEnumPicker.xaml
    /// </summary>
    public partial class NumericEnumPicker : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty IsEditableProperty
            = DependencyProperty.Register("IsEditable", typeof(bool), typeof(NumericEnumPicker), new PropertyMetadata(true));
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public static readonly DependencyProperty SelectedValueProperty
            = DependencyProperty.Register("SelectedValue", typeof(int), typeof(NumericEnumPicker), new FrameworkPropertyMetadata(0,FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
          
        }
        /// <summary>
        /// A plain int, not an enum value; it defaults to 0.
        /// </summary>
        public int SelectedValue
        {
            get { return (int)GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public static readonly DependencyProperty SourceEnumTypeProperty =
            DependencyProperty.Register("SourceEnumType", typeof(Type), typeof(NumericEnumPicker),
            new PropertyMetadata(null, OnSourceEnumTypeChanged));
        public Type SourceEnumType
        {
            get { return (Type)GetValue(SourceEnumTypeProperty); }
            set { SetValue(SourceEnumTypeProperty, value); }
        }

        private static void OnSourceEnumTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericEnumPicker npEnum = (NumericEnumPicker)d;
            npEnum.Update();
        }

        /// <summary>
        /// Does nothing when the type is null. A non-enum type, or an enum whose underlying type is
        /// not int (the unboxing cast fails), throws inside the try and leaves Items and
        /// SelectedValue as they were.
        /// </summary>
        private void Update()
        {
            if(SourceEnumType != null)
            {
                try
                {
                    var items = new List<int>();
                    foreach (var item in Enum.GetValues(SourceEnumType))
                    {
                        items.Add((int)item);
                    }

                    // A new list is assigned rather than filling the old one so the setter raises
                    // PropertyChanged. Selecting the first value overwrites the bound source: for
                    // an enum {A = 0, B = 5}, Items becomes [0, 5] and SelectedValue 0.
                    Items = items;

                    if (items.Count > 0)
                        SelectedValue = Items[0];
                }
                catch (Exception)
                {

                }
            }
        }

        private List<int> _items;
        public List<int> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                ChangedProperty("Items");
            }
        }

        public NumericEnumPicker()
        {
            InitializeComponent();
        }

        #region Properties Changed

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}

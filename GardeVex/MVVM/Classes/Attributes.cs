using System;

namespace GardeVex.MVVM.Classes
{
    // Markers that a settings editor reads from a settings class's properties.

    /// <summary>The property is not shown in a settings editor.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotVisibleInUIAttribute : Attribute
    {
    }

    /// <summary>The property is shown only while the named property equals VisibleWhen.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VisibleBindedAttribute : Attribute
    {
        public VisibleBindedAttribute(string propertyName, bool visibleWhen)
        {
            PropertyName = propertyName;
            VisibleWhen = visibleWhen;
        }

        public string PropertyName { get; private set; }
        public bool VisibleWhen { get; private set; }
    }

    /// <summary>The property is enabled while the named property, through the converter, gives true.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class EnableBindedAttribute : Attribute
    {
        public EnableBindedAttribute(string propertyName, Type converterType)
        {
            PropertyName = propertyName;
            ConverterType = converterType;
        }

        public string PropertyName { get; private set; }
        public Type ConverterType { get; private set; }
        public object ConverterParameter { get; set; }
    }

    /// <summary>Order of the property in an editor: lower comes first.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NamingPriorityAttribute : Attribute
    {
        public NamingPriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; private set; }
    }

    /// <summary>The name an editor shows instead of the property's name.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NameOverrideAttribute : Attribute
    {
        public NameOverrideAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>The property is chosen from a static list of a type, shown by one of its members.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StaticListBindingAttribute : Attribute
    {
        public StaticListBindingAttribute(Type sourceType, string listName, string displayMemberPath)
        {
            SourceType = sourceType;
            ListName = listName;
            DisplayMemberPath = displayMemberPath;
        }

        public Type SourceType { get; private set; }
        public string ListName { get; private set; }
        public string DisplayMemberPath { get; private set; }
    }

    /// <summary>The unit an editor shows beside the value.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DimensionAttribute : Attribute
    {
        public DimensionAttribute(string dimension)
        {
            Dimension = dimension;
        }

        public string Dimension { get; private set; }
    }
}

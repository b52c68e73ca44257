namespace SignalManagement.Annotations
{
    using System;

    /// <summary>
    /// Indicates that marked method invokes PropertyChanged event (a-la <see cref="System.ComponentModel.INotifyPropertyChanged"/> semantics)
    /// </summary>
    /// <example><code>
    /// public event PropertyChangedEventHandler PropertyChanged;
    /// [NotifyPropertyChangedInvocator]
    /// protected virtual void NotifyChanged(string propertyName) {
    ///   if (PropertyChanged != null) 
    ///     PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    /// }
    /// [NotifyPropertyChangedInvocator("PropertyName")]
    /// protected virtual void ChangeProperty(); // Warning: property 'PropertyName' doesn't exist
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// Parameterless form: as in the example's NotifyChanged, the method receives the property
        /// name as its argument.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        /// <summary>
        /// As the example shows, the string is checked as a property name. ParameterName stays null
        /// in the parameterless form.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        [UsedImplicitly]
        public string ParameterName { get; private set; }
    }
}

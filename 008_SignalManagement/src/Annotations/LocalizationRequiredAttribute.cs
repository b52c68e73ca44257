namespace SignalManagement.Annotations
{
    using System;

    /// <summary>
    /// Indicates that the value of the marked type (or its derivatives) should be localized
    /// </summary>
    /// <example><code>
    /// [LocalizationRequiredAttribute] class Foo { }
    /// void Test() {
    ///   Foo.ToString(); // Warning: Localizable value
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form means localization is required.
        /// </summary>
        public LocalizationRequiredAttribute()
            : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        [UsedImplicitly]
        public bool Required { get; private set; }

        /// <summary>
        /// Equality depends only on Required. The class is sealed, so no subclass can add state
        /// that this comparison would miss.
        /// </summary>
        public override bool Equals(object obj)
        {
            var attribute = obj as LocalizationRequiredAttribute;
            return attribute != null && attribute.Required == Required;
        }

        public override int GetHashCode()
        {
            // The hash comes from Attribute's own implementation, not from Required directly.
            return base.GetHashCode();
        }
    }
}

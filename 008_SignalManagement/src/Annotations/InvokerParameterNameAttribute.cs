namespace SignalManagement.Annotations
{
    using System;

    /// <summary>
    /// Indicates that the marked parameter receives the name of a parameter of the calling method
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }
}

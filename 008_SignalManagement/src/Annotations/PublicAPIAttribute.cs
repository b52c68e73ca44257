/*
 * Empty marker attribute, itself marked MeansImplicitUse, whose optional comment argument is not
 * stored.
 */
namespace SignalManagement.Annotations
{
    using System;

    [MeansImplicitUse]
    public sealed class PublicAPIAttribute : Attribute
    {
        public PublicAPIAttribute()
        {
        }

        public PublicAPIAttribute(string comment)
        {
        }
    }
}

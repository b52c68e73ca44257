using System;

namespace GardeVex.Classes.EventArguments
{
    /// <summary>Event arguments that carry one value.</summary>
    public class CustomEventArgs<T> : EventArgs
    {
        public CustomEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}

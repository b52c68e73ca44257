using System;
using System.ComponentModel;

namespace GardeVex.Classes.EventArguments
{
    /// <summary>Raises an event only when it has subscribers.</summary>
    public static class EventHelper
    {
        /// <summary>
        /// The handler arrives as a parameter, so an unsubscribe after the check cannot null it
        /// before the call.
        /// </summary>
        public static void Call(PropertyChangedEventHandler handler, object sender, PropertyChangedEventArgs e)
        {
            if (handler != null) handler(sender, e);
        }

        /// <summary>
        /// An omitted e reaches handlers as null.
        /// </summary>
        public static void Call(EventHandler handler, object sender, EventArgs e = null)
        {
            if (handler != null) handler(sender, e);
        }

        public static void Call<T>(EventHandler<T> handler, object sender, T e)
        {
            if (handler != null) handler(sender, e);
        }
    }
}

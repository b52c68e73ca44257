using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;

namespace GardeVex.Classes
{
    /// <summary>Keeps track of the program's worker threads and runs work on the UI thread.</summary>
    public static class ThreadCollector
    {
        private static readonly List<Thread> Threads = new List<Thread>();
        private static readonly Random Random = new Random();

        /// <summary>Registers a new thread (finished ones are dropped) and hands it back.</summary>
        public static Thread New(Thread thread)
        {
            lock (Threads)
            {
                Threads.RemoveAll(t => t.ThreadState.HasFlag(ThreadState.Stopped));
                Threads.Add(thread);
            }
            return thread;
        }

        /// <summary>A random number in [min, max).</summary>
        public static double GetRandom(double min, double max)
        {
            lock (Random) return min + Random.NextDouble() * (max - min);
        }

        /// <summary>Whether WPF can be loaded here; without it (a test host) there is no UI thread.</summary>
        private static readonly bool WpfPresent = Type.GetType("System.Windows.Application, PresentationFramework") != null;

        /// <summary>Runs the action on the application's UI thread, or here when there is none.</summary>
        public static void Invoke(Action action)
        {
            if (!WpfPresent || !InvokeOnUiThread(action)) action();
        }

        /// <summary>False when there is no other UI thread to run on.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool InvokeOnUiThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess()) return false;
            dispatcher.Invoke(action);
            return true;
        }
    }
}

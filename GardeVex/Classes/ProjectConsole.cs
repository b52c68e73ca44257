using System;
using System.Collections.Generic;
using GardeVex.Classes.EventArguments;

namespace GardeVex.Classes
{
    /// <summary>One line of the program's console.</summary>
    public class ConsoleItem
    {
        public ConsoleItem(string text, string category)
        {
            // The local time when the entry is made, not when it is shown.
            Time = DateTime.Now;
            Text = text;
            Category = category;
        }

        public DateTime Time { get; private set; }
        public string Text { get; private set; }
        public string Category { get; private set; }

        public override string ToString()
        {
            // For example "14:05:09 [Net] connected".
            return Time.ToString("HH:mm:ss") + " [" + Category + "] " + Text;
        }
    }

    /// <summary>The program's console: entries oldest first, each new one announced on the UI thread.</summary>
    public static class ProjectConsole
    {
        private static readonly List<ConsoleItem> _entries = new List<ConsoleItem>();

        public static IList<ConsoleItem> Entries
        {
            // A read-only view of the live list, not a copy: it grows as entries arrive.
            get { return _entries.AsReadOnly(); }
        }

        public static event EventHandler<CustomEventArgs<ConsoleItem>> OnNewConsoleEntry;

        public static void AddEntry(string text, string category)
        {
            var item = new ConsoleItem(text, category);
            lock (_entries) _entries.Add(item);
            // Handlers run on the UI thread, so they may touch controls. The adding thread waits
            // until they finish.
            ThreadCollector.Invoke(() => EventHelper.Call(OnNewConsoleEntry, null, new CustomEventArgs<ConsoleItem>(item)));
        }
    }
}

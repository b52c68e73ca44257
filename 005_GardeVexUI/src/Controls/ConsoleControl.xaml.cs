/*
 * Lists the entries of ProjectConsole newest-first in xItems and keeps the list current while the
 * control is loaded. Loaded rebuilds the list from ProjectConsole.Entries in reverse order and
 * subscribes to the static new-entry event; Unloaded unsubscribes. Each new entry is inserted at
 * the top and selected.
 */
using System;
using System.ComponentModel;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Controls
{
    /// <summary>
    /// Interaction logic for ConsoleControl.xaml
    /// </summary>
    public partial class ConsoleControl : INotifyPropertyChanged
    {
        public ConsoleControl()
        {
            InitializeComponent();
            Loaded += ConsoleControlLoaded;
            Unloaded += ConsoleControlUnloaded;
        }

        /// <summary>
        /// The static event would keep a removed control alive; Loaded subscribes again and
        /// rebuilds the list, entries added meanwhile included.
        /// </summary>
        private void ConsoleControlUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ProjectConsole.OnNewConsoleEntry -= ProjectConsole_OnNewConsoleEntry;
        }

        private void ConsoleControlLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            xItems.Items.Clear();
            int count = ProjectConsole.Entries.Count;
            // Walks backwards, so the last item in Entries lands at index 0. With three entries,
            // the order becomes 2, 1, 0.
            for (int i = count - 1; i >= 0; i--)
            {
                xItems.Items.Add(ProjectConsole.Entries[i]);
            }
            if (count > 0)
            {
                // Entries[count - 1] is the item now at the top. The count check keeps an empty
                // console from indexing at -1.
                xItems.SelectedItem = ProjectConsole.Entries[count - 1];
            }

            // Removing the handler first keeps a second Loaded, with no Unloaded in between, from
            // adding it twice; removing a handler that is not attached has no effect.
            ProjectConsole.OnNewConsoleEntry -= ProjectConsole_OnNewConsoleEntry;
            ProjectConsole.OnNewConsoleEntry += ProjectConsole_OnNewConsoleEntry;
        }

        private void ProjectConsole_OnNewConsoleEntry(object sender, CustomEventArgs<ConsoleItem> e)
        {
            // Inserting at index 0 keeps the newest-first order built in ConsoleControlLoaded.
            xItems.Items.Insert(0, e.Value);
            xItems.SelectedItem = e.Value;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}

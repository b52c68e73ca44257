using System.Collections.ObjectModel;

namespace GardeVex.Classes
{
    /// <summary>The observable list that WPF lists bind to (ItemsSource); it tells them of every change.</summary>
    public class FastObservableCollection<T> : ObservableCollection<T>
    {
    }
}

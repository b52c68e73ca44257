// Replacement for Blend's System.Windows.Interactivity, written for this program: behaviours that
// attach to an element (Behavior<T>) and the attached Interaction.Behaviors collection that attaches
// them, for example <i:Interaction.Behaviors><b:MouseWheelScrollListBox /></i:Interaction.Behaviors>.
using System.Collections.ObjectModel;

namespace System.Windows.Interactivity
{
    /// <summary>Logic attached to one element; it can hold dependency properties of its own.</summary>
    public abstract class Behavior : DependencyObject
    {
        private DependencyObject _associatedObject;

        protected DependencyObject AssociatedObjectBase
        {
            get { return _associatedObject; }
        }

        /// <summary>Attaches to the element and runs OnAttached.</summary>
        public void Attach(DependencyObject associatedObject)
        {
            if (associatedObject == _associatedObject) return;
            Detach();
            _associatedObject = associatedObject;
            if (associatedObject != null) OnAttached();
        }

        /// <summary>Runs OnDetaching and leaves the element.</summary>
        public void Detach()
        {
            if (_associatedObject == null) return;
            OnDetaching();
            _associatedObject = null;
        }

        /// <summary>Runs once the element is known: hook its events here.</summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>Runs before the behaviour leaves its element: unhook its events here.</summary>
        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>A behaviour for elements of type T.</summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected T AssociatedObject
        {
            get { return (T)AssociatedObjectBase; }
        }
    }

    /// <summary>The behaviours of one element: adding one attaches it, removing one detaches it.</summary>
    public sealed class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject _owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(_owner);
        }

        protected override void SetItem(int index, Behavior item)
        {
            this[index].Detach();
            base.SetItem(index, item);
            item.Attach(_owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var behavior in this) behavior.Detach();
            base.ClearItems();
        }
    }

    /// <summary>Holds the attached Behaviors collection of each element.</summary>
    public static class Interaction
    {
        // Registered under another name than "Behaviors", so XAML fills the collection that
        // GetBehaviors hands out instead of replacing it.
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("BehaviorsCollection", typeof(BehaviorCollection), typeof(Interaction));

        /// <summary>The element's behaviours, made on first use.</summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}

// Stand-in for the third-party Microsoft.Xaml.Behaviors library: only the members that this program uses.

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>A behavior attached to one element: OnAttached when it joins, OnDetaching when it leaves.</summary>
    public abstract partial class Behavior
    {
        public System.Windows.DependencyObject AssociatedObjectBase { get; private set; }

        /// <summary>
        /// This stub has no checks and simply rebinds. The library throws when the behavior is
        /// already attached to another element, or when the element is not of the behavior's type.
        /// </summary>
        public void Attach(System.Windows.DependencyObject element)
        {
            AssociatedObjectBase = element;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract partial class Behavior<T> : Behavior where T : System.Windows.DependencyObject
    {
        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    /// <summary>The behaviors of one element; adding attaches them, removing detaches them.</summary>
    public partial class BehaviorCollection : System.Collections.ObjectModel.Collection<Behavior>
    {
        private readonly System.Windows.DependencyObject owner;

        internal BehaviorCollection(System.Windows.DependencyObject owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(owner);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }
    }

    public static partial class Interaction
    {
        private static readonly System.Windows.DependencyProperty BehaviorsProperty =
            System.Windows.DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(System.Windows.DependencyObject obj)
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

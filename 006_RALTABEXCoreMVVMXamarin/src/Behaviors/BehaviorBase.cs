/*
 * Base for Xamarin.Forms behaviors that remembers the element it is attached to and keeps the
 * behavior's own BindingContext equal to that element's, so bindable properties on a derived
 * behavior bind against the element's view model. Attaching stores the element and subscribes to
 * its BindingContextChanged, and detaching unsubscribes and clears the reference.
 */
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Behaviors
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            // A null context is skipped here; a later assignment still arrives through the
            // subscribed handler.
            if (bindable.BindingContext != null)
                BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            AssociatedObject = null;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }

        void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
        }
    }
}

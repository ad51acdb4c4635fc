/*
 * Base for Xamarin.Forms behaviors that remembers the object it is attached to and keeps its own
 * BindingContext equal to that object's, so bindable properties on derived behaviors can bind
 * against the page's context. Attaching stores the object, copies its current context and
 * subscribes to BindingContextChanged, and detaching unsubscribes and clears the reference.
 */
using System;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Core.Behaviors
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        private T _associatedObject;

        public T AssociatedObject
        {
            get { return _associatedObject; }
            private set
            {
                // Assigning the same object again raises no PropertyChanged.
                if (Equals(_associatedObject, value))
                    return;

                _associatedObject = value;
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);

            AssociatedObject = bindable;

            // A null context is not copied at attach time; the change handler copies the context
            // once one is set.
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

        void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs both from the attached object's event and when this behavior's own context
            // changes; each time it copies the attached object's current context.
            BindingContext = AssociatedObject.BindingContext;
        }


    }
}

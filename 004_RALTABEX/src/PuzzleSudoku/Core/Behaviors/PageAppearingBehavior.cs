/*
 * Behavior that runs a bindable ICommand each time its page raises Appearing, so a view model can
 * react to the page being shown without code-behind. The command binds through the context kept by
 * BehaviorBase, and it runs with a null parameter only when CanExecute(null) allows.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Core.Behaviors
{
    public class PageAppearingBehavior : BehaviorBase<Page>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PageAppearingBehavior));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set
            {
                // Setting the same command again skips the extra property-change notification.
                if (Equals(Command, value))
                    return;

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(Page bindable)
        {
            base.OnAttachedTo(bindable);
            // Removed again in OnDetachingFrom, so the page keeps no handler of a detached
            // behavior.
            bindable.Appearing += OnEvent;
        }

        protected override void OnDetachingFrom(Page bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Appearing -= OnEvent;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            if (Command == null)
                return;


            if (Command.CanExecute(null))
                Command.Execute(null);
        }
    }
}

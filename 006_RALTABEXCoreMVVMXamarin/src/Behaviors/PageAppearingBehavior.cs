/*
 * Behavior that runs a bound ICommand each time the page it is attached to raises Appearing, so a
 * view model can react to the page appearing without code-behind.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Behaviors
{
    public class PageAppearingBehavior : BehaviorBase<Page>
    {
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command), typeof(ICommand), typeof(PageAppearingBehavior));

        protected override void OnAttachedTo(Page bindable)
        {
            base.OnAttachedTo(bindable);

            bindable.Appearing += OnEvent;
        }

        protected override void OnDetachingFrom(Page bindable)
        {
            base.OnDetachingFrom(bindable);

            bindable.Appearing -= OnEvent;
        }

        void OnEvent(object sender, System.EventArgs e)
        {
            // A missing command, or one whose CanExecute(null) returns false, is skipped silently;
            // the command always receives null as its parameter.
            if (Command == null) return;
            if (!Command.CanExecute(null)) return;
            Command.Execute(null);
        }
    }
}

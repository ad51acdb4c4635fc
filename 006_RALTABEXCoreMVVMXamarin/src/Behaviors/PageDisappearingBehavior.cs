/*
 * Runs a bindable command each time the page this behavior is attached to raises Disappearing, so
 * a view model can react to the page leaving the screen without code-behind.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Behaviors
{
    public class PageDisappearingBehavior : BehaviorBase<Page>
    {
        #region Fields

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PageDisappearingBehavior), null,
                propertyChanged: null);

        #endregion

        #region Properties
        
        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        #endregion

        #region Methods override

        protected override void OnAttachedTo(Page bindable)
        {
            base.OnAttachedTo(bindable);
            // The handler is removed again in OnDetachingFrom; without that, a detached behavior
            // would keep running its command when the page disappears.
            bindable.Disappearing += OnEvent;
        }

        protected override void OnDetachingFrom(Page bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.Disappearing -= OnEvent;
        }

        #endregion

        #region Control Methods

        private void OnEvent(object sender, EventArgs e)
        {
            // An unset Command makes the event a no-op; null is passed as the parameter to both
            // CanExecute and Execute.
            if (Command == null)
                return;

            if (Command.CanExecute(null))
                Command.Execute(null);
        }

        #endregion
    }
}

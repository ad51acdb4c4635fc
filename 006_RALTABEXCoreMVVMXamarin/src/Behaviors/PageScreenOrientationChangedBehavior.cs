/*
 * Runs a bindable command when the attached page's size changes to a different width or height,
 * which covers an orientation switch. The last known width and height are cached on attach and
 * after each run, so SizeChanged events that repeat the cached size don't execute the command.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Behaviors
{
    public class PageScreenOrientationChangedBehavior : BehaviorBase<Page>
    {
        #region Fields

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PageScreenOrientationChangedBehavior),
                null, propertyChanged: null);

        private double width;
        private double height;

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
            // Seeding the cache here means a first SizeChanged that only repeats the size at
            // attach time is ignored.
            width = bindable.Width;
            height = bindable.Height;
            bindable.SizeChanged += OnEvent;
        }

        protected override void OnDetachingFrom(Page bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.SizeChanged -= OnEvent;
        }

        #endregion

        #region Control Methods

        private void OnEvent(object sender, EventArgs e)
        {
            if (Command == null)
                return;

            // The cache is updated only when the command runs, so a change seen while CanExecute
            // is false still fires on a later event whose size still differs from the cache.
            if (Command.CanExecute(null) && sender != null)
                if (sender is Page page && IsWidthOrHeightDifferent(page))
                {
                    width = page.Width;
                    height = page.Height;
                    Command.Execute(null);
                }
        }

        private bool IsWidthOrHeightDifferent(Page page)
        {
            // Any change in either dimension counts, not just a swap: 400x800 to 800x400 fires,
            // and so does 400x800 to 400x700.
            return width != page.Width || height != page.Height;
        }

        #endregion
    }
}

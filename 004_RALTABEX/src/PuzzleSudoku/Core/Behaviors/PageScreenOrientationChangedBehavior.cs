/*
 * Behavior that executes a bound ICommand when its page's width or height actually changes, as
 * happens on an orientation switch. Repeated SizeChanged events with the same size are filtered
 * out. The last known size is kept in two fields, seeded on attach and refreshed only just before
 * the command runs.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RALTABEX.PuzzleSudoku.Core.Behaviors
{
    public class PageScreenOrientationChangedBehavior : BehaviorBase<Page>
    {
        /// <summary>
        /// Last size for which the command ran, or the size at attach time.
        /// </summary>
        private double width;
        private double height;

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PageScreenOrientationChangedBehavior));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set
            {
                if (Equals(Command, value))
                    return;

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(Page bindable)
        {
            base.OnAttachedTo(bindable);
            // Before the first layout, Xamarin.Forms reports Width and Height as -1, so the first
            // real sizing counts as a change.
            width = bindable.Width;
            height = bindable.Height;
            bindable.SizeChanged += OnEvent;
        }

        protected override void OnDetachingFrom(Page bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.SizeChanged -= OnEvent;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            if (Command == null)
                return;


            // If CanExecute is false the stored size is left alone, so the next event is still
            // compared against the older size.
            if (Command.CanExecute(null) && sender != null)
            {
                var page = sender as Page;
                if (page != null)
                {
                    if (IsWidthOrHeightDifferent(page))
                    {
                        width = page.Width;
                        height = page.Height;
                        Command.Execute(null);
                    }
                }
            }
        }

        private bool IsWidthOrHeightDifferent(Page page)
        {
            // For example, a stored 400x800 with the page now at 800x400 gives true; a second
            // event still at 800x400 gives false.
            return width != page.Width || height != page.Height;
        }
    }
}

/*
 * Base content page that turns the platform back-button callback into a BackButtonPressed event,
 * raised before the default handling so subscribers run first; the base result still decides
 * whether the press is consumed.
 */
using System;
using Xamarin.Forms.Xaml;
using RALTABEX.Core.MVVM.Xamarin.Behaviors;

namespace RALTABEX.Core.MVVM.Xamarin.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentPageBase : global::Xamarin.Forms.ContentPage
    {
        public ContentPageBase()
        {
            InitializeComponent();
        }

        public event EventHandler BackButtonPressed;

        protected override bool OnBackButtonPressed()
        {
            BackButtonPressed?.Invoke(this, EventArgs.Empty);
            return base.OnBackButtonPressed();
        }
    }
}

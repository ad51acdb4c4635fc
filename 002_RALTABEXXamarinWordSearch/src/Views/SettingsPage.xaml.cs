/*
 * Settings page that, whenever its SafeAreaInsets property changes, reads the current iOS
 * safe-area insets and stores them in the application-wide resources under the key SafeAreaInsets.
 */
using RALTABEX.Xamarin.WordSearch.Controls;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    /// <seealso cref="RALTABEX.Xamarin.WordSearch.Controls.WSContentPageBase" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : WSContentPageBase
    {
        public SettingsPage()
        {
            InitializeComponent();

            // Subscribing in the constructor routes every later property change on this page to
            // the handler below, which filters for inset updates.
            this.PropertyChanged += SettingsPage_PropertyChanged;
        }

        private void SettingsPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SafeAreaInsets")
            {
                Thickness safeAreaInsets = global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(this.On<global::Xamarin.Forms.PlatformConfiguration.iOS>());
                // Each change overwrites the single shared entry, so anything reading this key
                // from the application resources gets the latest insets.
                Application.Current.Resources["SafeAreaInsets"] = safeAreaInsets;
            }
        }
    }
}

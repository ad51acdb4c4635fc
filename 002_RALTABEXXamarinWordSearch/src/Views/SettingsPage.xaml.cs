using RALTABEX.Xamarin.WordSearch.Controls;
using System.ComponentModel;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    public partial class SettingsPage : WSContentPageBase
    {
        public SettingsPage()
        {
            InitializeComponent();

            this.PropertyChanged += SettingsPage_PropertyChanged;
        }

        private void SettingsPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SafeAreaInsets")
            {
                Thickness safeAreaInsets = global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(this.On<global::Xamarin.Forms.PlatformConfiguration.iOS>());
                Application.Current.Resources["SafeAreaInsets"] = safeAreaInsets;
            }
        }
    }
}

/*
 * A page base that, when its SafeAreaInsets property changes, reads the iOS safe-area insets. It
 * stores them in the application resources under the same key, where any lookup of that resource
 * key picks them up.
 */
using RALTABEX.Core.MVVM.Xamarin.Controls;
using System.ComponentModel;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Controls
{
    public class WSContentPageBase : ContentPageBase
    {
        public WSContentPageBase()
        {
            PropertyChanged += WSContentPageBasePropertyChanged;
        }

        private void WSContentPageBasePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SafeAreaInsets")
            {
                Thickness safeAreaInsets = global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(this.On<global::Xamarin.Forms.PlatformConfiguration.iOS>());
                Application.Current.Resources["SafeAreaInsets"] = safeAreaInsets;
            }
        }
    }
}

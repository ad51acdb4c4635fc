using Xamarin.Forms.Xaml;
using RALTABEX.Xamarin.WordSearch.Controls;

namespace RALTABEX.Xamarin.WordSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : WSContentPageBase
    {
    }
}

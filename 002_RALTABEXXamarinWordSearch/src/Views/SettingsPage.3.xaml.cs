using RALTABEX.Xamarin.WordSearch.Controls;
using RALTABEX.Xamarin.WordSearch.ViewModels;
using Xamarin.Forms;

namespace RALTABEX.Xamarin.WordSearch.Views
{

    /// <seealso cref="RALTABEX.Xamarin.WordSearch.Controls.WSContentPageBase" />
    public partial class SettingsPage : WSContentPageBase
    {
    }
}

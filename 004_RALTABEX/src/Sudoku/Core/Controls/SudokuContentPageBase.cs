/*
 * Page base that republishes the iOS safe-area insets into application resources whenever they
 * change.
 */
using System.ComponentModel;

using RALTABEX.Core.MVVM.Xamarin.Controls;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace RALTABEX.Sudoku.Core.Controls
{
    public class SudokuContentPageBase : ContentPageBase
    {
        public SudokuContentPageBase()
        {
            PropertyChanged += SudokuContentPageBasePropertyChanged;
        }

        private void SudokuContentPageBasePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to the safe-area property; every other property change is ignored.
            if (e.PropertyName == "SafeAreaInsets")
            {
                var insets = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                // Storing the insets under an application resource key lets any resource lookup on
                // that key pick up the latest value.
                Xamarin.Forms.Application.Current.Resources["SafeAreaInsets"] = insets;
            }
        }
    }
}

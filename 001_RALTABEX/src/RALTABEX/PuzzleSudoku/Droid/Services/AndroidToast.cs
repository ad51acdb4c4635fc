using Android.Widget;
using RALTABEX.Sudoku.Core.Services.Interfaces;
using RALTABEX.Xamarin.Android.Core;

namespace RALTABEX.PuzzleSudoku.Droid.Services
{
    /// <summary>
    /// Shows a message as an Android toast over the main activity.
    /// </summary>
    public class AndroidToast : IToast
    {
        public void Show(string message)
        {
            Toast.MakeText(MainActivityBase.Instance, message, ToastLength.Long).Show();
        }

        public void ShowShort(string message)
        {
            Toast.MakeText(MainActivityBase.Instance, message, ToastLength.Short).Show();
        }
    }
}

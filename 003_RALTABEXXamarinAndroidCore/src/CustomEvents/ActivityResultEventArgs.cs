/*
 * Packages the request code, result code and returned Intent from an activity result so a standard
 * .NET event handler can receive them.
 */
using System;
using Android.App;
using Android.Content;

namespace RALTABEX.Xamarin.Android.Core.CustomEvents
{
    public class ActivityResultEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves RequestCode at 0 and Data null until they are set.
        /// </summary>
        public ActivityResultEventArgs()
        {
        }

        public ActivityResultEventArgs(int requestCode, Result resultCode, Intent data)
        {
            RequestCode = requestCode;
            ResultCode = resultCode;
            Data = data;
        }


        public int RequestCode { get; set; }
        public Result ResultCode { get; set; }
        public Intent Data { get; set; }



    }
}

// Stand-in for MultiGestureViewPlugin, which is not served here: a ContentView that raises Tapped and
// LongPressed. On a device its renderer raises them from the finger; here the host or a test does,
// through SendTapped and SendLongPressed.
using System;
using Xamarin.Forms;

namespace MultiGestureViewPlugin
{
    public class MultiGestureView : ContentView
    {
        public event EventHandler Tapped;
        public event EventHandler LongPressed;

        public void SendTapped()
        {
            if (IsEnabled)
                Tapped?.Invoke(this, EventArgs.Empty);
        }

        public void SendLongPressed()
        {
            if (IsEnabled)
                LongPressed?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Message names for page appearing, disappearing and orientation-change events, each equal to its
 * own constant's name, plus a MessagingCenter subclass that adds no members.
 */
using Xamarin.Forms;

namespace RALTABEX.Core.MVVM.Xamarin.Messages
{
    public class GlobalMessages
    {
        public const string PageDisappearingEvent = nameof(PageDisappearingEvent);
        public const string PageAppearingEvent = nameof(PageAppearingEvent);
        public const string PageOrientationChangedEvent = nameof(PageOrientationChangedEvent);
    }

    public class GlobalMessagingCenter : MessagingCenter
    {

    }
}

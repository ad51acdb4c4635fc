// Stand-in for Plugin.DeviceOrientation, which is not served here: the current orientation is read
// from the screen (Xamarin.Essentials' DeviceDisplay, which the Android stand-in keeps); a lock does
// nothing, as the host screen does not turn by itself.
using Xamarin.Essentials;

namespace Plugin.DeviceOrientation.Abstractions
{
    public enum DeviceOrientations
    {
        Undefined,
        Landscape,
        Portrait,
        LandscapeFlipped,
        PortraitFlipped,
    }

    public interface IDeviceOrientation
    {
        DeviceOrientations CurrentOrientation { get; }
        void LockOrientation(DeviceOrientations orientation);
        void UnlockOrientation();
    }
}

namespace Plugin.DeviceOrientation
{
    using Plugin.DeviceOrientation.Abstractions;

    public static class CrossDeviceOrientation
    {
        public static IDeviceOrientation Current { get; } = new DeviceOrientationImplementation();

        class DeviceOrientationImplementation : IDeviceOrientation
        {
            public DeviceOrientations CurrentOrientation
            {
                get
                {
                    switch (DeviceDisplay.MainDisplayInfo.Orientation)
                    {
                        case DisplayOrientation.Landscape: return DeviceOrientations.Landscape;
                        case DisplayOrientation.Portrait: return DeviceOrientations.Portrait;
                        default: return DeviceOrientations.Undefined;
                    }
                }
            }

            public void LockOrientation(DeviceOrientations orientation) { }

            public void UnlockOrientation() { }
        }
    }
}

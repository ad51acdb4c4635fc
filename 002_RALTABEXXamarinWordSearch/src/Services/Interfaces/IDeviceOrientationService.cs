/*
 * Reads the device orientation and locks it to landscape, to portrait, to a given orientation or
 * to the current one, or unlocks it.
 */
using Plugin.DeviceOrientation.Abstractions;

namespace RALTABEX.Xamarin.WordSearch.Services.Interfaces
{
    public interface IDeviceOrientationService
    {
        DeviceOrientations GetCurrentOrientation();
        void LockLandscape();
        void LockPortrait();
        void LockOrientation(Plugin.DeviceOrientation.Abstractions.DeviceOrientations displayOrientation);
        void LockCurrentOrientation();
        void UnlockOrientation();
    }
}

/*
 * Wraps the DeviceOrientation plugin's CrossDeviceOrientation.Current so that orientation is read,
 * locked and unlocked through IDeviceOrientationService.
 */
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;

namespace RALTABEX.Xamarin.WordSearch.Services.Implementations
{
    public class DeviceOrientationService : IDeviceOrientationService
    {
        public DeviceOrientations GetCurrentOrientation() => CrossDeviceOrientation.Current.CurrentOrientation;

        public void LockLandscape() => LockOrientation(DeviceOrientations.Landscape);

        public void LockPortrait() => LockOrientation(DeviceOrientations.Portrait);

        public void LockOrientation(DeviceOrientations displayOrientation) => CrossDeviceOrientation.Current.LockOrientation(displayOrientation);

        /// <summary>
        /// Reads the current orientation and locks to it, so the screen stays as it is until
        /// UnlockOrientation is called.
        /// </summary>
        public void LockCurrentOrientation() => LockOrientation(GetCurrentOrientation());

        public void UnlockOrientation() => CrossDeviceOrientation.Current.UnlockOrientation();
    }
}

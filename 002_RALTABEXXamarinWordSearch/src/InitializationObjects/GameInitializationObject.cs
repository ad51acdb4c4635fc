/*
 * Holds a display orientation, from the device orientation plugin, for starting a game.
 */
using Plugin.DeviceOrientation.Abstractions;

namespace RALTABEX.Xamarin.WordSearch.InitializationObjects
{
    internal class GameInitializationObject
    {
        public DeviceOrientations DisplayOrientation { get; set; }
    }
}

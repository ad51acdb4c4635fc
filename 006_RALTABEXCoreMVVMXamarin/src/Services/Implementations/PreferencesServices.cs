/*
 * Implements the preference service by passing each call straight to Xamarin.Essentials
 * Preferences, which stores string, bool and int values by key on the device; each Get returns the
 * supplied default when the key is absent.
 */
using System.Collections.Generic;
using RALTABEX.Core.MVVM.Xamarin.Services.Interfaces;
using Xamarin.Essentials;

namespace RALTABEX.Core.MVVM.Xamarin.Services.Implementations
{
    public class PreferencesServices : IPreferencesService
    {
        public void Set(string key, string value)
        {
            Preferences.Set(key, value);
        }

        public void Set(string key, bool value)
        {
            Preferences.Set(key, value);
        }

        public void Set(string key, int value)
        {
            Preferences.Set(key, value);
        }

        public string Get(string key, string defaultValue)
        {
            return Preferences.Get(key, defaultValue);
        }

        public bool Get(string key, bool defaultValue)
        {
            return Preferences.Get(key, defaultValue);
        }

        public int Get(string key, int defaultValue)
        {
            return Preferences.Get(key, defaultValue);
        }

        /// <summary>
        /// Removing a key makes a following Get return its default value again.
        /// </summary>
        public void Remove(string key)
        {
            Preferences.Remove(key);
        }
    }
}

/*
 * Typed key-value preference storage: setters for string, bool and int, getters that take a
 * default per type, and removal by key.
 */
namespace RALTABEX.Core.MVVM.Xamarin.Services.Interfaces
{
    public interface IPreferencesService
    {
        void Set(string key, string value);

        void Set(string key, bool value);

        void Set(string key, int value);

        string Get(string key, string defaultValue);

        bool Get(string key, bool defaultValue);

        int Get(string key, int defaultValue);

        void Remove(string key);
    }
}

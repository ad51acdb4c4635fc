/*
 * Contract for showing an ads consent view or its settings variant from two policy URLs, with the
 * user's choice reported through two events.
 */
using System;
using System.Threading.Tasks;

namespace RALTABEX.Core.Xamarin.Consent
{
    public interface IAdsConsentService
    {
        event EventHandler PersonalAdsSelected;
        event EventHandler NonPersonalAdsSelected;

        Task ShowConsent(string termsAndConditionsUrl, string privacyPolicyUrl);
        Task ShowSettingsConsent(string termsAndConditionsUrl, string privacyPolicyUrl);
    }
}

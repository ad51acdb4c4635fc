/*
 * Specializes WordsProviderServiceBase for English. Its only member reports IEnglishWordList as
 * the LanguageType that the base class reads.
 */
using RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces;
using RALTABEX.Xamarin.WordSearch.Services;
using RALTABEX.Xamarin.WordSearch.Services.Implementations;
using RALTABEX.Xamarin.WordSearch.Services.Interfaces;
using System;

namespace RALTABEX.Xamarin.WordSearch.Services
{
    public class EnglishWordsProviderService : WordsProviderServiceBase
    {
        protected override Type LanguageType => typeof(IEnglishWordList);
    }
}

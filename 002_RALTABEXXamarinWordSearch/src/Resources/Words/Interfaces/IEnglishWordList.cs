namespace RALTABEX.Xamarin.WordSearch.Resources.Words.Interfaces
{
    /// <summary>
    /// A list of English words, one category.
    /// </summary>
    public interface IEnglishWordList : IWordList
    {
    }
}

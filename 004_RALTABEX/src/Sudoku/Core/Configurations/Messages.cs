/*
 * Shared message names used as MessagingCenter keys between senders and subscribers.
 */
namespace RALTABEX.Sudoku.Core.Configurations
{
    public class Messages
    {
        public const string NumberOfOccuranceChanged = "NumberOfOccuranceChanged";
        public const string OnApplicationResume = "OnApplicationResume";
    }
}

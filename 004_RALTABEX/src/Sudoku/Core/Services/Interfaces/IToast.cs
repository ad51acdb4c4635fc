/*
 * Declares two ways to show a message string: Show and ShowShort.
 */
namespace RALTABEX.Sudoku.Core.Services.Interfaces
{
    public interface IToast
    {
        void Show(string message);
        void ShowShort(string message);
    }
}

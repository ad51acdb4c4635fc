namespace RALTABEX.Sudoku.Core.Enums
{
    /// <summary>
    /// Light is the first member, so a first start (no stored theme) is light.
    /// </summary>
    public enum Theme
    {
        Light,
        Dark
    }
}

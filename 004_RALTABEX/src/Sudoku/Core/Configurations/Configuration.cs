/*
 * An empty configuration contract and an empty class implementing it.
 */
namespace RALTABEX.Sudoku.Core.Configurations
{
    public interface IConfiguration
    {
    }

    public class Configuration : IConfiguration
    {
    }
}

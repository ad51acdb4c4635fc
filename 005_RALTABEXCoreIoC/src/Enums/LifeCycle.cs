/*
 * Names the two instance life cycles that registrations use in the container.
 */
namespace RALTABEX.Core.IoC.Enums
{
    public enum LifeCycle
    {
        Singleton, Transient
    }
}

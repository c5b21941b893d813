/*
 * Four tape states numbered 0 through 3 in declaration order.
 */
namespace PlatformerGSM
{
    public enum TapeState
    {
        PUSHED_FF,
        RELEASED_FF,
        MEDIUM,
        FAST,
    }
}

/*
 * Three timing modes; NOLIMIT is 0, the default enum value.
 */
namespace PlatformerGSM
{
    public enum TimeBehavior
    {
        NOLIMIT,
        COUNTDOWN_WITH_LEVEL_STAY,
        COUNTDOWN_WITH_LEVEL_PROGRESS,
    }
}

/*
 * Two modes; HIDDEN is 0, so default-initialized values are HIDDEN.
 */
namespace PlatformerGSM
{
    public enum UIMode
    {
        HIDDEN,
        SHOW_ALL,
    }
}

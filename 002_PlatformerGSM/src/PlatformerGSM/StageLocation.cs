/*
 * Seventeen location names with implicit values 0 through 16; blank lines group them without
 * adding gaps.
 */
namespace PlatformerGSM
{
    public enum StageLocation
    {
        ONSTAIRS,
        ONPLATFORM,
        BEHIND_VEHICLES,
        BEHIND_BUILDINGS,
        FRONTPROP,
        BEHIND_FRONTSCENERY,
        BUILDINGS,

        PLAYER_ONSTAIRS,
        PLAYER_ONPLATFORM,
        VEHICLE_ONPLATFORM,

        STAIRS,
        STAIR_ENTRANCE,

        /// <summary>
        /// Values from here run 12 to 16.
        /// </summary>
        UI_BLANKOUT,
        UI_EMERGENCY_TIMER,
        TOOLTIPS,
        GUI_ELEMENTS,
        GUI_ELEMENTS_TOP,
    }
}

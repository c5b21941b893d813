/*
 * Declares the enumerations the MimeNex code uses to name chat lines, character actions, facing,
 * obstacle types and reactions, tile kinds and collision, tooltip states and layouts, vehicles,
 * and the conditions something waits on. None holds logic. Members without an explicit value are
 * numbered from 0 in declaration order, so inserting a member renumbers every member after it.
 */
namespace MimeNex
{
    public enum CUSTOM_CHAT
    {
        /// <summary>
        /// NULL is 0, so a default or zeroed CUSTOM_CHAT reads as NULL.
        /// </summary>
        NULL,
        NO_TOUCH_MUMMY,
        STOMACH1,
        STOMACH2,
        STOMACH3,
        NO_GAS,
    }

    /// <summary>
    /// walking is 0, so an unset CurrentSpoilerAction is walking.
    /// </summary>
    public enum CurrentSpoilerAction { walking, walking_holding, running, holding, idling, sitting, dancing, harp_playing, dog_peeing }

    public enum FaceDirection
    {
        /// <summary>
        /// The values are signs rather than positions: (int)FaceDirection.Left is -1 and Right is
        /// 1. No member is 0, so a default FaceDirection matches neither.
        /// </summary>
        Left = -1,
        Right = 1,
    }

    public enum ObstacleEventReactions
    {
        SHUT,
        OPEN,
        FALL,
        SWITCH_LEVEL_RIGHT,
        SWITCH_LEVEL_LEFT,
        CANCEL_INTERACTION,
        RESUME_INTERACTION,
        TOGGLE,
        TOGGLE_OFF,
        TOGGLE_ON,
        GROW,
        SHRINK,
        CREATE_BRICK,
        CREATE_INVISIBLE_BRICK,
    }

    public enum ObstacleType
    {
        BARRICADE,
        BUM,
        HYDRANT,
        TEETOT,
        BOOMBOX,
        DOOR,
        DOORLINK,
        DOOR_FAKE,
        EVENT_TRIGGER,
        TRIGGERED_BARRICADE,
        KEYPAD,
        MUMMY,
        TRASHCAN,
        SECURE_TRASHCAN,
        VENDING_MACHINE,
        FILING_CABINET,
        PHONEBOOTH,
        BELL,
        MAILBOX,
        MYSTERY_BOX,
        GROW_OBJECT,
    }

    public enum SpoilerType
    {
        NPC,
        ENEMY,
        VEHICLE,
        OBSTACLE,
        SPOILER,
    }

    public enum TILESET
    {
        CITY,
        RESEDENTAIL,
        INDUSTRIAL,
    }

    public enum TOOLTIPSTATE
    {
        SHRINKING,
        GROWING,
        HIDING,
        DISPLAYING,
    }

    public enum TOOLTIPTRIGGER
    {
        TIME,
        PROXIMITY_STARTED,
        PROXIMITY_STAY,
        CLICKED,
        IMMEDIATE,
        IMMEDIATE_NOW_DONE,
    }

    public enum TOOLTIPTYPE
    {
        NEWS,
        PERSONAL,
        DOORINFO,
        KEYPAD,
        PROGRESS_BAR,
        PROGRESS_BAR_MID_TARGET,
        PROGRESS_BAR_TIMER,
        CUSTOM_TEXT_BUBBLE,
        PLAIN_TEXT,
        CONTROLLER_TIP,
        EXIT_HERE_RIGHT,
        EXIT_HERE_LEFT,
        FULL_PAGE,
    }

    public enum TOOLTIP_DIRECTION
    {
        LEFT_UP,
        LEFT_LOW,
        RIGHT_UP,
        RIGHT_LOW,
        DEFAULT,
    }

    public enum TileCollision
    {
        /// <summary>
        /// Passable is 0 and is therefore the default value of a TileCollision.
        /// </summary>
        Passable,
        Impassable,
        Platform,
    }

    public enum TileType
    {
        /// <summary>
        /// Null is 0, the default TileType.
        /// </summary>
        Null,
        Stairs,
        EndStair,
        Geometry,
        Collectable,
        Container,
        Scenery,
        OuterTunnel,
        InnerTunnel,
        Props,
        FrontProp,
        Trigger,
        EndStairEntrance,
    }

    public enum TypeOfObject
    {
        /// <summary>
        /// nullObject is 0, so an unset TypeOfObject is nullObject.
        /// </summary>
        nullObject,
        LawnMower,
        stroller,
        dollars,
        ticket,
        coin,
        mail,
        burger,
        burger50,
        burger25,
        water,
        soda,
        sodaCan,
        gas,
        aGem,
        aBomb,
        aMoneyBag,
        aBombBag,
        aHotDog,
        aTrashCan,
        garbage,
        garbageBag,
        garbageBagBomb,
        aTrashCanWithBomb,
        aTrashCan2,
    }

    public enum VEHICLE_SIZE
    {
        /// <summary>
        /// Members carry explicit ints rather than positions, and all eleven differ, so a cast
        /// gives that number; for example, (int)VEHICLE_SIZE.TRAIN_LENGTH is 1033. Reordering the
        /// members changes none of their values.
        /// </summary>
        LANDINGZONE = 650,
        FRONTDOOR = 880,
        REARDOOR = 350,
        PAYLOAD_DROPZONE_LEFT = 772,
        PAYLOAD_DROPZONE_RIGHT = 1128,
        PAYLOAD_DROPZONE_HEIGHT = 240,
        TRAIN_LENGTH = 1033,
        GARBAGE_LENGTH = 449,
        AVAN_LENGTH = 310,
        AVAN_LANDINGZONE = 960,
        ACITY_BUS_LENGTH = 700,
    }

    public enum VehicleType
    {
        SUBWAY,
        CAR,
        BIKE,
        DUMPTRUCK,
        ARMORED,
        GARBAGE,
        JEEP,
    }

    public enum WAITING_FOR_THIS
    {
        /// <summary>
        /// NOTHING is 0, the default for an unset WAITING_FOR_THIS.
        /// </summary>
        NOTHING,
        SIMPLY_RAN_INTO,
        SPECIFIC_OBJECT,
        ANYOBJECT,
        ALL_BOMBS_IN_A_WORLD_COLLECTED,
        NOT_ALL_BOMBS_COLLECTED,
        MORE_THAN_ONE_BOMB,
        FIRST_RESET,
        CLICKING,
        CLICKING_SO_GIVE_PLAYER_OBJECT,
        LESS_THAN_COUNT,
        MORE_THAN_COUNT,
        EQUAL_TO_COUNT,
        LESS_THAN_OR_EQUAL_TO,
        MORE_THAN_OR_EQUAL_TO,
    }
}

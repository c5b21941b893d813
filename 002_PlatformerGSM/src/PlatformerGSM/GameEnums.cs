/*
 * Declares the enumerations of the PlatformerGSM namespace: event ids for the country, hub, demo
 * and level events, game state and screen kinds, job kinds, the LevelEvent names passed to
 * EventRouter.Publish, and menu types. Some enums carry explicit numbers, which stay fixed however
 * the members are ordered. The rest count from 0 in declaration order.
 */
namespace PlatformerGSM
{
    public enum COUNTRY_EVENTS
    {
        /// <summary>
        /// Every member has its own explicit number and none repeats, so each maps to a distinct
        /// int, and a cast back from that int finds exactly one member.
        /// </summary>
        JD_DYSLEXIC_DANCES = 3000102,
        JD_DYSLEXIC_DANCE_DONE = 30001023,
        HARPIST_PLAYS_MUSIC = 3000115,
        HARPIST_PLAYS_MUSIC_DONE = 300011503,
        TRAIN_FIRST_STOP = 3000105,
        TRAIN_NUM2_FIRST_STOP = 30000106,
        VAN_FIRST_STOP = 30000107,
        BOTH_PLAYING_PLACE_BOMB = 30000111,
        DINER_GOT_SODA = 3020207,
        RING_BELL = 3020203,
        DUMPED_BURGER1_IN_TRASH = 3020219,
        DUMPED_SODA_IN_TRASH = 3020220,
        DUMPED_BURGER2_IN_TRASH = 3020221,
        DUMPED_BURGER3_IN_TRASH = 3020222,
        ATE_ALL_BURGERS = 3020223,
        GARBAGE_TRUCK_ARRIVED = 3020105,
        MAIL_BOX_FLAGUP = 3030115,
        MAIL_LANDED = 3030110,
        MAIL_LEAVE = 30301102,
        MAIL_DROPPED_OFF = 3030112,
        HOUSE_1_DOOR_BELL = 3030117,
        HOUSE_1_READING_MAIL = 3030116,
        HOUSE_2_DOOR_BELL = 30301122,
        DOG_PEED = 3030106,
        HOUSE_3_DOOR_BELL = 3030107,
        HOUSE_4_DOOR_BELL = 3030103,
        MOTO_HAS_GAS = 30301072,
        GOT_INTO_MOTO = 30301073,
        DISMOUNT_MOTO = 30301074,
        MOWING_GRASS = 3030105,
    }

    public enum DEMO_EVENTS
    {
        /// <summary>
        /// These two members share their numbers with the same-named members of HUB_EVENTS, so an
        /// int 30010 casts to the matching member of either enum.
        /// </summary>
        MESSAGE_FOR_BOMBS_LEFT_IN_TRAINING = 30010,
        MESSAGE_FOR_ALL_BOMBS_COLLECTED_IN_TRAINING = 300101,
    }

    /// <summary>
    /// This enum is declared without an access modifier, so it is internal to its assembly, unlike
    /// the public enums around it.
    /// </summary>
    enum GAME_ENVIRONMENT
    {
        XBOX,
        PC,
    }

    public enum GAME_STATE
    {
        DEMO_MODE,
        PICK_MEMORY_MODE,
        GAME_PLAY_MODE,
    }

    public enum GamePlayScreenType
    {
        INTRO_SCREEN,
        TRIAL_GAME,
        MAIN_GAME,
    }

    public enum HUB_EVENTS
    {
        /// <summary>
        /// The ids are explicit and all twelve differ, so reordering or inserting members here
        /// leaves existing values unchanged.
        /// </summary>
        VAN_CRASH_THROUGH = 202,
        MESSAGES_CLEARED_BECAUSE_GOT_ONE_CITY_BOMB = 205,
        MESSAGES_CLEARED_BECAUSE_GOT_ONE_COUNTRY_BOMB = 2052,
        CHASE_THROUGH_LEVEL_2 = 20219,
        MESSAGE_FOR_BOMBS_LEFT_IN_TRAINING = 30010,
        MESSAGE_FOR_ALL_BOMBS_COLLECTED_IN_TRAINING = 300101,
        ADD_BLOCK_FOR_TRAINING_CLEAR = 40110,
        ADD_BLOCK_FOR_COUNTRY_CLEAR = 40111,
        ADD_BLOCK_FOR_CITY_CLEAR = 40112,
        CLEAR_MESSAGE_ABOUT_BRIDGE = 40113,
        TRIGGER_FINAL_BOMB_CAPTURED = 40214,
        TRIGGER_END_OF_GAME = 70210,
    }

    public enum Job
    {
        ENEMY,
        NPC,
        TRAIN,
        ADDITEM,
        VEHICLE,
        OBSTACLE,
        BARRICADE,
        TILE_MODIFICATION,
        LEVEL_SWITCH,
    }

    public enum LEVEL_EVENTS
    {
        /// <summary>
        /// Its only member has a fixed id rather than 0.
        /// </summary>
        ALL_BOMBS_COLLECTED = 999001,
    }

    public enum LevelEvent
    {
        /// <summary>
        /// gotGem is 0 and each later name counts up by one, so inserting a name in the middle
        /// changes the int of every name after it.
        /// </summary>
        gotGem,
        gotBomb,
        player_quit,
        object_put_in_vehicle,
        train_drop_payload_left,
        train_drop_payload_right,
        TRAIN_ARRIVED,
        time_check,
        pre_switch_level,
        switch_level,
        switch_map,
        play_song,
        stop_song,
        set_time_zero,
        reloadWorlToBegining,
        eventFiring,
        confirmWasPressed,
        openGUIPopup,
        openFullScreenPopup,
        openGUIReturnCode,
        openPurchasePopup,
        loadingMapScreenIsUp,
        set_checkpoint,
        timeRanOutAndWorldResets,
        doRumble,
        stopRumble,
        stopFF,
        playSound,
        playSoundLoop,
        pauseSounds,
        resumeSounds,
        stopSound,
        stopAllSounds,
    }

    public enum MenuType
    {
        DEFAULT,
        MAP,
        KEYPAD,
        CONTROLS,
        INVENTORY,
        CREDITS,
        PAUSE,
        PURCHASE_MENU,
    }
}

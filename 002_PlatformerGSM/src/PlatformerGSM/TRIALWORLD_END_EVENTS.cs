/*
 * Event identifiers with explicit int values rather than ordinals, so each name keeps its number
 * whatever the member order. The values vary from seven to nine digits, and no two members share a
 * value.
 */
namespace PlatformerGSM
{
    public enum TRIALWORLD_END_EVENTS
    {
        /// <summary>
        /// Casting an unlisted int to this enum still succeeds and gives an unnamed value.
        /// </summary>
        JD_DYSLEXIC_DANCES = 3000102,
        JD_DYSLEXIC_DANCES_AFTER = 30001022,

        HARPIST_PLAYS_MUSIC = 3000115,
        /// <summary>
        /// 300011502 is the largest value and still fits in int.
        /// </summary>
        HARPIST_PLAYS_MUSIC_AFTER = 300011502,

        TRAIN_FIRST_STOP = 3000105,
        TRAIN_NUM2_FIRST_STOP = 30000106,
        VAN_FIRST_STOP = 30000107,

        CANCEL_LEVEL0_BOMB_PLACEMENT = 30000110,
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
}

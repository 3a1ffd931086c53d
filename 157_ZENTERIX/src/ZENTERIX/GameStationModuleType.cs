/*
 * Module codes 0 to 7, with GAMESTATION_NONE at 0 for an unset module.
 */
namespace ZENTERIX {
    public enum GameStationModuleType {
        GAMESTATION_NONE = 0,
        GAMESTATION_BALANCE = 1,
        GAMESTATION_MALL = 2,
        GAMESTATION_ACCOMPANY = 3,
        GAMESTATION_GIFT = 4,
        GAMESTATION_SIGN = 5,
        GAMESTATION_AIPIC = 6,
        GAMESTATION_ONEPIC = 7
    }
}

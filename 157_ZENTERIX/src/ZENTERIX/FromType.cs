/*
 * Login source codes from 1 to 20 with no gaps and no member for 0. Besides the plain platform
 * codes, separate codes exist for other client variants, so one platform spans several values: iOS
 * alone appears as 3, 6, 15, 17 and 18.
 */
namespace ZENTERIX {
    public enum FromType {
        ENUM_LOGIN_PC = 1,
        ENUM_LOGIN_ANDROID = 2,
        ENUM_LOGIN_IOS = 3,
        ENUM_LOGIN_WIN_PHONE = 4,
        ENUM_LOGIN_WEB = 5,
        ENUM_LOGIN_SJIOS = 6,
        ENUM_LOGIN_SJANDRIOD = 7,
        ENUM_LOGIN_XIAOMI = 8,
        ENUM_LOGIN_EXEPC = 9,
        ENUM_LOGIN_WEIXINH5 = 10,
        ENUM_LOGIN_LIANYUN = 11,
        ENUM_LOGIN_SYSTEM = 12,
        ENUM_LOGIN_EXEPC_TEMPLATE = 13,
        ENUM_LOGIN_MINI_ANDROID = 14,
        ENUM_LOGIN_MINI_IOS = 15,
        ENUM_LOGIN_PITAYA_ANDROID = 16,
        ENUM_LOGIN_PITAYA_IOS = 17,
        ENUM_LOGIN_VOICE_IOS = 18,
        ENUM_LOGIN_VOICE_ANDROID = 19,
        ENUM_LOGIN_VOICE_PC = 20
    }
}

namespace ZENTERIX
{
    // The enums the room extras name and no part holds. Values the code gives none of are numbered as the
    // callers imply (README, 100's paragraph), else from 0.

    // The prop packages' types, as PropExternalInfo keys them (3 banner, 4 god banner).
    public enum PropsPackageType
    {
        _WorldBannerPackage = 3,
        _GodBannerPackage = 4,
    }

    // The pushes the world banner registers for, by the URIs 181's banner takes them under.
    public enum SecPacketType
    {
        _kSecPackBannerNotice = 6291,
        KSecPackItemConsumTopNotice = 6502,
    }

    // The pay answer codes the express lottery tells apart; 0 is success.
    public enum PayRspForClient
    {
        enumPayRspForClient_SUCCESS = 0,
        enumPayRspForClient_REFUSEED_NOT_OPEN_SUPERFANS = 1,
    }

    // The noble levels (NobleLevelInfo.iNobleLevel, 1 to 6 as the noble images run); E_NOBLE_SPECIAL is
    // the iAttrType of the special ("super god") noble, 66 as 143's noble converter reads it.
    public enum ENobleType
    {
        E_NOBLE_0 = 0,
        E_NOBLE_1 = 1,
        E_NOBLE_2 = 2,
        E_NOBLE_3 = 3,
        E_NOBLE_MARQUIS = 4,
        E_NOBLE_DUKE = 5,
        E_NOBLE_KING = 6,
        E_NOBLE_SPECIAL = 66,
    }

    // NobleInfo.iOpenFlag: opened or renewed.
    public enum ENoble_OpenFlag
    {
        E_NOBLE_OPEN = 1,
        E_NOBLE_RENEW = 2,
    }

    // The room's play mode (MiniVideo.g_roomPlayMode: 0 normal, 1 full screen, 2 small window).
    public enum EBroadCastMode
    {
        EBCM_TV = 1,
    }

    public enum RoomPlayMod
    {
        RoomPlayModSmallWin = 2,
    }

    // The guard levels; the horse race comment gives the NPC guard level 4 below the silver guard.
    public enum EGuardUserType
    {
        E_GUARD_SILVER = 5,
    }

    // GuardianPresenterInfoNotice.iOpType; 0 and 1 are the open and renew of a limited guard.
    public enum EGuardOpenFlag
    {
        GF_LONG_VALID = 2,
    }

    // UserRidePetInfo.iPetFlag: 0 no mount.
    public enum EMountFlagType
    {
        EMFT_NULLPET = 0,
    }

    // ActivityWork.curRoomType (Normal, PlatBossEmcee, VoiceChannel); the call-game room follows them.
    public enum ERoomType
    {
        ERT_CALLGAME = 3,
    }

    public enum LiveRoomType
    {
        LiveRoomType_MultipleLive = 4,
    }
}

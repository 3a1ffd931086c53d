/*
 * Enums for ad request kinds, face-ad scenes and types, process names, tracking events and local
 * media ad types.
 */
namespace PriviZa
{
    /// <summary>
    /// Values are set explicitly and skip 2 and 4. None is -1, so a default of 0 means ChatXfqReq,
    /// not None.
    /// </summary>
    public enum EAdvertiseType : int
    {
        None = -1,
        ChatXfqReq = 0,
        ChatTopBannerReq = 1,
        SearchReq = 3,
        TreasureBoxVideoReq = 5,
        RewardReq = 6,
        OfflineReq = 7,
        HomePageCardReq = 8,
        LivePageCardReq = 9,
        SmallWindmillReq = 10,
        PreRollReq = 11,
        AppletVideoReq = 12,
        TreasureBoxTaskReq = 13,
        HomePageGameCardReq = 14,
        WXGameH5 = 15,
        GameCenterWxGame = 16,
        ShortPlay = 17
    }
    public enum EFaceAdSceneType : int
    {
        /// <summary>
        /// Implicit values from 0, so GamePage is 1 and GameHall is 5.
        /// </summary>
        EFace_Ad_Scene_None,
        EFace_Ad_Scene_GamePage,
        EFace_Ad_Scene_Event,
        EFace_Ad_Scene_AllLive,
        EFace_Ad_Scene_HomePage,
        EFace_Ad_Scene_GameHall
    }
    public enum EFaceAdType : int
    {
        /// <summary>
        /// None is -1, so Face takes 0 and FloatBall takes 1.
        /// </summary>
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face,
        EFace_Ad_Type_FloatBall
    }
    public enum EProcessName : int
    {
        None,
        DaldeVio,
        SolteRen
    }
    /// <summary>
    /// Implicit values from 0, None through Rsp as 0-7.
    /// </summary>
    public enum ETrackType : int
    {
        None,
        Impression,
        Click,
        Close,
        LandingImpression,
        Play,
        Req,
        Rsp
    }
    public enum MediaAdvLocalType : int
    {
        /// <summary>
        /// Numbering starts at 1, so QR_Scan is 2 and QR_ClickScan is 3.
        /// </summary>
        Normal = 1,
        QR_Scan,
        QR_ClickScan
    }
}

/*
 * Numbers ad request types, face ad scenes and types, request locations, show types, tracking
 * events and media ad local types.
 */
namespace VelreNex.TeldaTix
{
    /// <summary>
    /// None is -1, not zero, so default(EAdReqType) is Room, and an unset value is read as Room
    /// rather than None.
    /// </summary>
    public enum EAdReqType : int
    {
        None = -1,
        Room = 0,
        OutRoom = 1,
        TreasureBox = 2,
        Reward = 3,
        Offline = 4,
        AdvCard = 5,
        SmallWindmill = 6,
        Banner = 7,
        PreRoll = 8,
    }
    public enum EFaceAdSceneType : int
    {
        EFace_Ad_Scene_None = 0,
        EFace_Ad_Scene_GamePage = 1,
        EFace_Ad_Scene_Event = 2,
        EFace_Ad_Scene_AllLive = 3,
        EFace_Ad_Scene_HomePage = 4,
    }
    /// <summary>
    /// As with EAdReqType, None is -1, so the zero default is EFace_Ad_Type_Face.
    /// </summary>
    public enum EFaceAdType : int
    {
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face = 0,
        EFace_Ad_Type_FloatBall = 1,
    }
    public enum EReqAdvLocation : int
    {
        None = 0,
        OutRoomAdReq = 1,
        RoomAdReq = 2,
        ClickedAdReq = 3,
        SearchAdReq = 4,
        PreRollAdReq = 5,
    }
    /// <summary>
    /// default(EShowType) is Xfq, since None holds -1, and the other members run 0 to 12 without
    /// gaps.
    /// </summary>
    public enum EShowType : int
    {
        None = -1,
        Xfq = 0,
        Banner = 1,
        Title = 2,
        Search = 3,
        Navi = 4,
        TreasureBox = 5,
        Reward = 6,
        Offline = 7,
        HomePageCard = 8,
        LivePageCard = 9,
        SmallWindmill = 10,
        PreRoll = 11,
        Applet = 12,
    }
    public enum ETrackType
    {
        None = 0,
        Impression = 1,
        Click = 2,
        Close = 3,
        LandingImpression = 4,
        Play = 5,
    }
    /// <summary>
    /// Starts at 1, so the zero default has no name.
    /// </summary>
    public enum MediaAdvLocalType : int
    {
        Normal = 1,
        QR_Scan = 2,
        QR_ClickScan = 3,
    }
}

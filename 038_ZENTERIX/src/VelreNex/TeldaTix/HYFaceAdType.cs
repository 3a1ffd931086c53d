/*
 * Declares ad enums for face-pendant ads, giving their scenes and types, and for where an ad click
 * lands. The unset case is scene 0 and type -1, and the landing values choose an external link, a
 * video page, a mini program or a game.
 */
namespace VelreNex.TeldaTix
{
    #region 脸部挂件广告

    public enum EFaceAdSceneType
    {
        EFace_Ad_Scene_None = 0,
        EFace_Ad_Scene_GamePage = 1,
        EFace_Ad_Scene_Event = 2, //活动
        EFace_Ad_Scene_AllLive = 3,
        EFace_Ad_Scene_HomePage = 4,
    }

    public enum EFaceAdType
    {
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face = 0, //挂件
        EFace_Ad_Type_FloatBall = 1, //工具包
    }

    #endregion


    #region 广告请求

    public enum EAdLandingType
    {
        EAD_LANDING_TYPE_EXTERNAL = 0, //跳转外链
        EAD_LANDING_TYPE_YYBVT = 1, //跳转YY视频中间页(用于直播间视频页)
        EAD_LANDING_TYPE_VXAPPLETS = 2, //跳转微信小程序
        EAD_LANDING_TYPE_GAMEDETAIL = 3, //跳转游戏（中间程序已弃用）
    }

    #endregion
}

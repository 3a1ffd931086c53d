/*
 * Gives the live source kinds fixed integer codes from 0 to 14 with no gaps, so each number in
 * that range maps to exactly one member. ELiveSourceType_GameLive, at 0, is also the default
 * value.
 */
using ZENTERIX;

namespace ZENTERIX
{
    public enum ELiveSourceType {
        ELiveSourceType_GameLive    = 0,            ///游戏直播   
        ELiveSourceType_MMS         =   1 ,             ///MMS
        ELiveSourceType_ShangJing   =   2,
        ELiveSourceType_IxraNia   =   3 ,	///视频上传
        ELiveSourceType_ShangJingRecord =   4 ,	///  微视频
        ELiveSourceType_YYLive          =   5 ,	///  YY直播
        ELiveSourceType_MobileLive      =   6 ,	///  移动端直播
        ELiveSourceType_MobileDirector  =   7 ,	///  移动导播
        ELiveSourceType_WSRtmp          =   8 ,	///  网宿推流
        ELiveSourceType_ZENTERIXOwnClient   =   9 ,	///  自有直播端
        ELiveSourceType_MutilAudio      =   10 ,	///  语音单品
        ELiveSourceType_MobileStarShow  =   11 ,	///  星秀
        ELiveSourceType_MatchLive       =   12 ,	///  赛事直播
        ELiveSourceType_TVStation       =   13 ,	///  TV融合台
        ELiveSourceType_MultiVideo      =   14 ,	///  多视角视频
    }

}

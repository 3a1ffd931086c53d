/*
 * Enumerations for live room popups: which part of a popup was clicked, and the popup's kind, with
 * zero as the default for both.
 */
namespace SharedLiveRoomPopupMsg
{
    public enum ClickAreaType
    {
        kBody = 0,
        kButton = 1
    }

    public enum PopupType
    {
        kNone = 0,
        kApplet = 1,            //小程序
        kBarrageEgg = 2,        //砸蛋
        kSmallWindmillPic = 3,  //小风车图片
        kSmallWindmillVideo = 4,        //小风车视频
        kGameRelease = 5,       //发布会
        kBountyAdv = 6,
        kMatchRecommendCard = 7, //赛事推荐卡片
    }
}

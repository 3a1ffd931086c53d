using GalaSoft.MvvmLight;

namespace Zenterix.JiaoYouRoom.Model
{
    /// <summary>
    /// One row of the QQ VIP entrance list (WatchVM fills it from the QQ enter notices).
    /// </summary>
    public class QQVipItemInfo : ViewModelBase
    {
        public bool bVisable { get; set; }
        public string sSnickName { get; set; }
        public string iNickNameColor { get; set; }
        public string sNotice { get; set; }
        public string iNoticeColor { get; set; }
    }
}

/*
 * Holds one row of a DIY activity ranking as bindable properties: user ids, live flag, score,
 * rank, nickname, avatar URL, and the game and room ids used for the small-window jump. Each
 * setter passes its own name to the base class's Set, so views bound to a property are updated
 * through ViewModelBase whenever it is assigned.
 */
using BelvaTra.Log;
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel
{
    public class RankingViewData : ViewModelBase
    {

        long _lUid = 0;
        long _lPid = 0;
        long _lTid = 0;
        long _lSid = 0;
        bool _bRankAnchorLiving = false;
        long _lYYId = 0;
        int _iScore = 0;
        int _iRank = 0;
        /// <summary>
        /// The nickname starts as a single space and the avatar URL as an empty string, so a fresh
        /// row and a reset row differ only in sHeaderPicUrl.
        /// </summary>
        string _sNickName = " ";
        string _sHeaderPicUrl = "";
        int _iGameId = 0;
        int _iRoomId = 0;

        // 上榜用户uid,默认为主播uid
        public long lUid
        {
            get { return _lUid; }
            set { Set(nameof(lUid), ref _lUid, value); }
        }

        // 上榜用户pid,仅从欢娱状态栏上榜时需用,默认为lUid主播pid
        public long lPid
        {
            get { return _lPid; }
            set { Set(nameof(lPid), ref _lPid, value); }
        }

        // 上榜用户tid,默认为主播tid
        public long lTid
        {
            get { return _lTid; }
            set { Set(nameof(lTid), ref _lTid, value); }
        }

        // 上榜用户sid,默认为主播sid
        public long lSid
        {
            get { return _lSid; }
            set { Set(nameof(lSid), ref _lSid, value); }
        }

        // 是否增加正在直播状态，默认状态为0，后台设置高50，代表正在直播
        public bool bRankAnchorLiving
        {
            get { return _bRankAnchorLiving; }
            set { Set(nameof(bRankAnchorLiving), ref _bRankAnchorLiving, value); }
        }

        // 欢娱YY号，自动填充（对应静态宣传说明中对应的YY号）
        public long lYYId
        {
            get { return _lYYId; }
            set { Set(nameof(lYYId), ref _lYYId, value); }
        }

        // 排行榜分数
        public int iScore
        {
            get { return _iScore; }
            set { Set(nameof(iScore), ref _iScore, value); }
        }

        // 排行榜名次
        public int iRank
        {
            get { return _iRank; }
            set { Set(nameof(iRank), ref _iRank, value); }
        }

        // 上榜用户昵称（昵称长度超过14个英文字符,8个汉字会被截断,注意排版）
        public string sNickName
        {
            get { return _sNickName; }
            set { Set(nameof(sNickName), ref _sNickName, value); }
        }

        // 上榜用户头像
        public string sHeaderPicUrl
        {
            get { return _sHeaderPicUrl; }
            set { Set(nameof(sHeaderPicUrl), ref _sHeaderPicUrl, value); }
        }

        // 上榜用户游戏ID,用来小窗口跳转的，不排行的时候传默认即可
        public int iGameId
        {
            get { return _iGameId; }
            set { Set(nameof(iGameId), ref _iGameId, value); }
        }

        // 上榜用户房间ID,用来小窗口跳转的，不排行的时候传0
        public int iRoomId
        {
            get { return _iRoomId; }
            set { Set(nameof(iRoomId), ref _iRoomId, value); }
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so each reset value goes through
        /// Set like any other change. lPid is not among them and keeps its current value, and both
        /// text properties end up as a single space.
        /// </summary>
        public void ResetDefault()
        {
            lUid = 0;
            lTid = 0;
            lSid = 0;
            bRankAnchorLiving = false;
            lYYId = 0;
            iScore = 0;
            iRank = 0;
            sNickName = $" ";
            sHeaderPicUrl = $" ";
            iGameId = 0;
            iRoomId = 0;
        }
    }
}

/*
 * Holds a user's entry notice as a view model. Each backed property stores through the base class
 * Set and passes its own name as a string, so renaming a property means changing that string too.
 * tNobleInfo starts as a new NobleInfo rather than null. tPetInfo is a plain auto-property that
 * does not go through Set.
 */
using ZENTERIX;

namespace Zenterix.ChatView.Module.Chat.Model
{
    public class NobleEnterItem : BelvaTra.UI.ViewModelBase
    {
        public long lUid { get => _lUid; set => Set("lUid", ref _lUid, value); }//进场者Uid
        private long _lUid;
        public string sNick { get => _sNick; set => Set("sNick", ref _sNick, value); }//进场者昵称
        private string _sNick = "";

        public bool bNoble { get => _bNoble; set => Set("bNoble", ref _bNoble, value); }//是否是贵族用户
        private bool _bNoble;

        public NobleInfo tNobleInfo { get => _tNobleInfo; set => Set("tNobleInfo", ref _tNobleInfo, value); }//贵族信息
        private NobleInfo _tNobleInfo = new NobleInfo();

        public bool bIsJiaoYou { get => _bIsJiaoYou; set => Set("bIsJiaoYou", ref _bIsJiaoYou, value); }//是否是头部用户
        private bool _bIsJiaoYou;

        public string sDecorationImage { get => _sDecorationImage; set => Set("sDecorationImage", ref _sDecorationImage, value); }//入场信息
        private string _sDecorationImage = "";
        /// <summary>
        /// 入场宠物骑行信息
        /// </summary>
        public UserRidePetInfo tPetInfo { get; set; }
    }
}

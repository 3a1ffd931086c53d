/*
 * Bindable pair of a user id and a nickname, where each setter passes its property name to
 * ViewModelBase.Set.
 */
namespace Zenterix.ChatView.Module.ToolBar
{
    public  class ScreenBarrageUserInfo : BelvaTra.UI.ViewModelBase
    {
        //用户Uid
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set 
            {
                base.Set("lUid", ref _lUid, value);
            }
        }
        //昵称
        private string _sNick;
        public string sNick
        {
            get { return _sNick; }
            set 
            {
                base.Set("sNick", ref _sNick, value);
            }
        }
    }
}

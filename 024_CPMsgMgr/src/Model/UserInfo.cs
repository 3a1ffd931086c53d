/*
 * Observable state of the current user. lCurUid is not stored here but read from CenterInfo's
 * UserIdProp. The login, display-id, nickname and avatar setters raise change notifications, and
 * the other properties do not.
 */
using BelvaTra.UILibrary.Helper;

namespace CP.MsgMgr.Model
{
    public class UserInfo : ViewModelBase
    {
        /// <summary>
        /// 获取当前用户uid
        /// </summary>
        public long lCurUid
        {
            get
            {
                // Computed on every read, so it changes as soon as UserIdProp.lUid is set, without
                // raising a notification of its own.
                return CenterInfo.Instance.UserIdProp.lUid;
            }
        }

        /// <summary>
        /// 获取前一个用户uid
        /// </summary>
        public long lOldUid { get; set; }

        /// <summary>
        /// 获取匿名用户uid
        /// </summary>
        public long lAnonymousUid { get; set; }

        /// <summary>
        /// 用户小号
        /// </summary>
        public string sPassport { get; set; } = "";

        /// <summary>
        /// 是否已经登录
        /// </summary>
        public bool bLogined { get => _bLogined; set => Set(nameof(bLogined), ref _bLogined, value); }
        bool _bLogined = false;

        /// <summary>
        /// 用户展示的账号
        /// </summary>
        public string sZenterixId { get => _sZenterixId; set => Set(nameof(sZenterixId), ref _sZenterixId, value); }
        string _sZenterixId = "";

        /// <summary>
        /// 用户昵称
        /// </summary>
        public string sNick { get => _sNick; set => Set(nameof(sNick), ref _sNick, value); }
        /// <summary>
        /// Shown as the nickname until a real one is assigned.
        /// </summary>
        string _sNick = "欢迎, 请登录";

        /// <summary>
        /// 用户头像地址
        /// </summary>
        public string sAvatar { get => _sAvatar; set => Set(nameof(sAvatar), ref _sAvatar, value); }
        string _sAvatar = "";
    }
}

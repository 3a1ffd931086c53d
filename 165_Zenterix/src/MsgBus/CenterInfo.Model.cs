using Zenterix.MsgBus.Model.MiniProgram;

namespace MsgBus
{
    /// <summary>
    /// The "model" parts read the login and anchor state grouped as CenterInfo.Instance.UserInfo and
    /// CenterInfo.Instance.AnchorState; those groups are views on this class's own members, so both
    /// generations see one value.
    /// </summary>
    public partial class CenterInfo
    {
        private LoginUserInfo _userInfo;
        public LoginUserInfo UserInfo
        {
            get { return _userInfo ?? (_userInfo = new LoginUserInfo(this)); }
        }

        private AnchorStateInfo _anchorState;
        public AnchorStateInfo AnchorState
        {
            get { return _anchorState ?? (_anchorState = new AnchorStateInfo(this)); }
        }

        public MiniProgramInfo MiniProgramState { get; } = new MiniProgramInfo();

        public class LoginUserInfo
        {
            private readonly CenterInfo _info;

            internal LoginUserInfo(CenterInfo info)
            {
                _info = info;
            }

            public bool bLogined { get { return _info.bLogined; } set { _info.bLogined = value; } }
            public long lCurUid { get { return _info.lCurrentUid; } set { _info.lCurrentUid = value; } }
            public long lAnonymousUid { get { return _info.lAnonymousLoginUid; } set { _info.lAnonymousLoginUid = value; } }
            public string sNick { get { return _info.sLoginUserNick; } set { _info.sLoginUserNick = value; } }
            public string sAvatar { get { return _info.sAvatarUrl; } set { _info.sAvatarUrl = value; } }
            public int iUserLevel { get { return _info.iUserLevel; } set { _info.iUserLevel = value; } }
            public int iNobleLevel { get { return _info.iNobleLevel; } set { _info.iNobleLevel = value; } }
            public int iNobleState { get { return _info.iNobleState; } set { _info.iNobleState = value; } }
        }

        public partial class AnchorStateInfo
        {
            private readonly CenterInfo _info;

            internal AnchorStateInfo(CenterInfo info)
            {
                _info = info;
            }

            public bool bAnchorStartLive { get { return _info.bAnchorStartLive; } set { _info.bAnchorStartLive = value; } }

            /// <summary>Raised by the anchor tool to open the week-star ranking window.</summary>
            public System.Action ActShowWeekStarRank { get; set; }
        }
    }
}

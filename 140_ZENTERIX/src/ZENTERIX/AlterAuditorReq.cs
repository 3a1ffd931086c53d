/*
 * Forms a request to change a manager's role in a presenter's room. It holds a UserId, the manager
 * and presenter uids, an action code, a message-blocking switch, an expiry time and a permission
 * value. WriteTo sends them under tags 0 to 6, ReadFrom reads the same tags back, and Display
 * prints them in that order.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 修改多人管理
    /// </summary>
    public sealed class AlterAuditorReq : Wup.Jce.JceStruct
    {
        private long _lAuditorUid = 0L;
        private long _lPresenterUid = 0L;
        /// <summary>
        /// iAction is not checked against the listed codes, so any int is sent as given.
        /// </summary>
        private int _iAction = 0;
        private int _iShutDownDeliverMessage = 0;
        /// <summary>
        /// lExpireTime is carried unchanged; nothing here computes it from iAction.
        /// </summary>
        private long _lExpireTime = 0L;
        /// <summary>
        /// _lPermission starts at -1, while every other numeric field here starts at 0, so a
        /// request built without setting it sends -1.
        /// </summary>
        private long _lPermission = -1L;

        /// <summary>
        /// tId is the only reference-type member and stays null until it is set.
        /// </summary>
        public ZENTERIX.UserId tId { get; set; } = null;
        /// <summary>
        /// 管理的uid
        /// </summary>
        public long lAuditorUid
        {
            get
            {
                return _lAuditorUid;
            }
            set
            {
                _lAuditorUid = value;
            }
        }

        /// <summary>
        /// 主播的uid
        /// </summary>
        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        /// <summary>
        /// 操作 1=踢出禁言管理(支持)，2=有效管理(支持)，3=提升为副房主 4=降低为副房主，6=新加入管理，9=提升为超级管理(过期时间需客户端计算传过来,支持), 10=提升为贵族管理(过期时间需客户端计算传过来)
        /// </summary>
        public int iAction
        {
            get
            {
                return _iAction;
            }
            set
            {
                _iAction = value;
            }
        }

        /// <summary>
        /// 是否屏蔽房间弹幕 取值[0-1]
        /// </summary>
        public int iShutDownDeliverMessage
        {
            get
            {
                return _iShutDownDeliverMessage;
            }
            set
            {
                _iShutDownDeliverMessage = value;
            }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public long lExpireTime
        {
            get
            {
                return _lExpireTime;
            }
            set
            {
                _lExpireTime = value;
            }
        }

        /// <summary>
        /// 权限开关
        /// </summary>
        public long lPermission
        {
            get
            {
                return _lPermission;
            }
            set
            {
                _lPermission = value;
            }
        }
        /// <summary>
        /// tId goes first under tag 0, followed by the six scalars under tags 1 to 6 in declaration
        /// order.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lAuditorUid, 1);
            _os.Write(this.lPresenterUid, 2);
            _os.Write(this.iAction, 3);
            _os.Write(this.iShutDownDeliverMessage, 4);
            _os.Write(this.lExpireTime, 5);
            _os.Write(this.lPermission, 6);
        }

        /// <summary>
        /// Reads the same seven tags. Each Read is passed the current value, so lPermission's
        /// starting value here is -1, not 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read(this.tId, 0, false);
            this.lAuditorUid = _is.Read(this.lAuditorUid, 1, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 2, false);
            this.iAction = _is.Read(this.iAction, 3, false);
            this.iShutDownDeliverMessage = _is.Read(this.iShutDownDeliverMessage, 4, false);
            this.lExpireTime = _is.Read(this.lExpireTime, 5, false);
            this.lPermission = _is.Read(this.lPermission, 6, false);
        }

        /// <summary>
        /// Prints the request members in tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lAuditorUid, "lAuditorUid");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.iAction, "iAction");
            _ds.Display(this.iShutDownDeliverMessage, "iShutDownDeliverMessage");
            _ds.Display(this.lExpireTime, "lExpireTime");
            _ds.Display(this.lPermission, "lPermission");
        }

    }
}

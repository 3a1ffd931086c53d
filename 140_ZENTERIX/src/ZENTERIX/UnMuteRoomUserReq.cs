/*
 * Request message with nine fields under tags 0 to 8: a nested UserId, three long ids, an action
 * int, an IP string, another long, a role int and a reason string. WriteTo writes them in tag
 * order, ReadFrom reads the same tags into the properties, and Display prints them in that order
 * under their property names. The reply for it holds only a return code and a message, defined in
 * UnMuteRoomUserRsp.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Every field except tId has a backing field with a default value: longs and ints start at 0,
    /// strings at empty text.
    /// </summary>
    public sealed class UnMuteRoomUserReq : JceStruct
    {

        /// <summary>
        /// Nested struct under tag 0, null on a new instance; it is a separate field from the plain
        /// long lUid under tag 1.
        /// </summary>
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }
        private long _lUid;

        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        private long _lPresenterUid;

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
        private long _lSubcid;

        public long lSubcid
        {
            get
            {
                return _lSubcid;
            }
            set
            {
                _lSubcid = value;
            }
        }
        /// <summary>
        /// Int under tag 4; the class attaches no meaning or range check to its values.
        /// </summary>
        private int _iUnMuteAction;

        public int iUnMuteAction
        {
            get
            {
                return _iUnMuteAction;
            }
            set
            {
                _iUnMuteAction = value;
            }
        }
        /// <summary>
        /// IP is carried as a plain string and is never parsed or validated here.
        /// </summary>
        private string _sIP = "";

        public string sIP
        {
            get
            {
                return _sIP;
            }
            set
            {
                _sIP = value;
            }
        }
        private long _lTid;

        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }
        private int _iRole;

        public int iRole
        {
            get
            {
                return _iRole;
            }
            set
            {
                _iRole = value;
            }
        }
        private string _sReason = "";

        public string sReason
        {
            get
            {
                return _sReason;
            }
            set
            {
                _sReason = value;
            }
        }
        /// <summary>
        /// The two string fields, tags 5 and 8, are the only writes that pass the extra true
        /// argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.lPresenterUid, 2);
            _os.Write(this.lSubcid, 3);
            _os.Write(this.iUnMuteAction, 4);
            _os.Write(this.sIP, 5, true);
            _os.Write(this.lTid, 6);
            _os.Write(this.iRole, 7);
            _os.Write(this.sReason, 8, true);
        }
        /// <summary>
        /// Reads tags 0 to 8 in order; only tId needs a cast, since it is the single nested struct.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 2, false);
            this.lSubcid = _is.Read(this.lSubcid, 3, false);
            this.iUnMuteAction = _is.Read(this.iUnMuteAction, 4, false);
            this.sIP = _is.Read(this.sIP, 5, false);
            this.lTid = _is.Read(this.lTid, 6, false);
            this.iRole = _is.Read(this.iRole, 7, false);
            this.sReason = _is.Read(this.sReason, 8, false);
        }
        /// <summary>
        /// Output order follows the tags, so Display output lines up with the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.lSubcid, "lSubcid");
            _ds.Display(this.iUnMuteAction, "iUnMuteAction");
            _ds.Display(this.sIP, "sIP");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.iRole, "iRole");
            _ds.Display(this.sReason, "sReason");
        }
    }


}

/*
 * JCE request struct holding a UserId at tag 0, four longs (lPid, lTid, lSid and lRoomId) at tags
 * 1 to 4, and an int iGameId at tag 5. WriteTo, ReadFrom and Display all walk the fields in that
 * tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class ActivityDIYReq : JceStruct
    {
        /// <summary>
        /// tUserId is an auto-property with no initializer, so it is null until set or read. The
        /// other fields are value types that start at 0.
        /// </summary>
        public UserId tUserId
        {
            get; set;
        }
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        private long _lTid;
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }
        private long _lSid;
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }
        private long _lRoomId;
        public long lRoomId
        {
            get { return _lRoomId; }
            set { _lRoomId = value; }
        }
        private int _iGameId;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            // The four long ids are separate values at consecutive tags. Swapping two of them in
            // WriteTo without doing the same in ReadFrom would put each value into the wrong
            // field.
            _os.Write(this.lPid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            _os.Write(this.lRoomId, 4);
            _os.Write(this.iGameId, 5);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lTid = _is.Read(this.lTid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.lRoomId = _is.Read(this.lRoomId, 4, false);
            this.iGameId = _is.Read(this.iGameId, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.iGameId, "iGameId");
        }
    }
}

/*
 * Carries a UserId, a room id and an int code at tags 0, 1 and 2. The three values are written,
 * read and printed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MALeaveRoomReq : JceStruct
    {

        public MALeaveRoomReq()
        {
        }

        /// <summary>
        /// tId is an auto-property that is null on a new request. ReadFrom reads it through
        /// Read&lt;UserId&gt; and casts the result back.
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }

        private long _lRoomId = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lRoomId
        {
            get
            {
                return _lRoomId;
            }
            set
            {
                _lRoomId = value;
            }
        }

        /// <summary>
        /// iCode is a plain int; this class gives no meaning to its values and does not check them.
        /// </summary>
        private int _iCode = default(int);

        /// <summary>
        /// 属性
        /// </summary>
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lRoomId, 1);
            _os.Write(this.iCode, 2);
        }

        /// <summary>
        /// Each Read receives the current value and false, and the results are stored through the
        /// setters in tag order.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)(_is.Read<UserId>(this.tId, 0, false));
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
            this.iCode = _is.Read(this.iCode, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.iCode, "iCode");
        }
    }
}

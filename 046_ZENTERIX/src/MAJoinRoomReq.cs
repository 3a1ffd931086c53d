/*
 * Asks to join a room, carrying a UserId, a room id and a password string at tags 0, 1 and 2. The
 * three values are serialized and printed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAJoinRoomReq : JceStruct
    {

        public MAJoinRoomReq()
        {
        }

        /// <summary>
        /// tId starts null. ReadFrom fills it through the generic Read&lt;UserId&gt; overload and
        /// casts the result back.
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
        /// The password is an ordinary string field that starts empty. It is written at tag 2 with
        /// the same extra false argument as the other string writes.
        /// </summary>
        private string _sPassword = "";

        /// <summary>
        /// 属性
        /// </summary>
        public string sPassword
        {
            get
            {
                return _sPassword;
            }
            set
            {
                _sPassword = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lRoomId, 1);
            _os.Write(this.sPassword, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)(_is.Read<UserId>(this.tId, 0, false));
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
            this.sPassword = _is.Read(this.sPassword, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.sPassword, "sPassword");
        }

    }
}

/*
 * Carries a UserId, a room id and a target uid at tags 0, 1 and 2. The three values are
 * serialized, read back and printed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAKickRoomUserReq : JceStruct
    {

        public MAKickRoomUserReq()
        {
        }

        /// <summary>
        /// tId is null until it is assigned or read, while the two longs start at zero.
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

        private long _lUid = default(long);

        /// <summary>
        /// 属性
        /// </summary>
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


        /// <summary>
        /// lRoomId and lUid are both longs at adjacent tags, so the compiler cannot catch a swap
        /// between tags 1 and 2. ReadFrom must keep the same pairing.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lRoomId, 1);
            _os.Write(this.lUid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)(_is.Read<UserId>(this.tId, 0, false));
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.lUid, "lUid");
        }

    }
}

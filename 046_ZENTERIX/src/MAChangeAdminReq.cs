/*
 * Carries a UserId, a room id and a new-admin uid as a Jce structure at tags 0, 1 and 2. The three
 * values are serialized, read back and printed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class MAChangeAdminReq : JceStruct
    {

        public MAChangeAdminReq()
        {
        }

        /// <summary>
        /// tId is an auto-property holding a nested UserId, so it is null on a new request.
        /// ReadFrom reads it with the generic Read&lt;UserId&gt; overload and casts the result
        /// back.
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
        /// lNewAdminUid is a plain long, and nothing here checks its range or compares it with any
        /// member of the room.
        /// </summary>
        private long _lNewAdminUid = default(long);

        /// <summary>
        /// 属性
        /// </summary>
        public long lNewAdminUid
        {
            get
            {
                return _lNewAdminUid;
            }
            set
            {
                _lNewAdminUid = value;
            }
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lRoomId, 1);
            _os.Write(this.lNewAdminUid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)(_is.Read<UserId>(this.tId, 0, false));
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
            this.lNewAdminUid = _is.Read(this.lNewAdminUid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.lNewAdminUid, "lNewAdminUid");
        }

    }
}

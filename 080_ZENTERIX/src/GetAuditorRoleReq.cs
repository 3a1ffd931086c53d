/*
 * Packs a request made of a UserId and three long values for Jce transport. WriteTo emits tId,
 * lPresenterUid, lSubcid and lTid under tags 0 to 3 in that order. ReadFrom pulls the same tags
 * back into the same members, and Display prints them in that order. If a tag number changes on
 * only one side, the other side reads a different member.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Req implementation class of GetAuditorRoleReq.
    /// </summary>
    public sealed class GetAuditorRoleReq : JceStruct
    {
        public GetAuditorRoleReq()
        {
        }
        /// <summary>
        /// Gets or sets member tId.
        /// </summary>
        public ZENTERIX.UserId tId
        {
            // tId is an auto-property with no initializer, so it is null on a new instance until a
            // caller sets it.
            get;
            set;
        }

        private long _lPresenterUid;
        /// <summary>
        /// Gets or sets member lPresenterUid.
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

        private long _lSubcid;
        /// <summary>
        /// Gets or sets member lSubcid.
        /// </summary>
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

        private long _lTid;
        /// <summary>
        /// Gets or sets member lTid.
        /// </summary>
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
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // Casting to JceStruct binds the JceStruct overload of Write for tId.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
            _os.Write(this.lSubcid, 2);
            _os.Write(this.lTid, 3);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read receives the member's current value along with its tag, and the result
            // overwrites the member. On a fresh instance that value is null for tId and 0 for the
            // longs.
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
            this.lSubcid = _is.Read(this.lSubcid, 2, false);
            this.lTid = _is.Read(this.lTid, 3, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.UserId>(tId, "tId");
            _jd.Display(lPresenterUid, "lPresenterUid");
            _jd.Display(lSubcid, "lSubcid");
            _jd.Display(lTid, "lTid");
        }
    }
    // GetAuditorRoleReq
}

/*
 * Serializes a request made of a UserId and a single long uid with Jce. tId travels under tag 0
 * and lUid under tag 1, and ReadFrom and Display walk the same two members in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Req implementation class of GetMasterSkillInfoOnSeatReq.
    /// </summary>
    public sealed class GetMasterSkillInfoOnSeatReq : JceStruct
    {
        public GetMasterSkillInfoOnSeatReq()
        {
        }
        /// <summary>
        /// Gets or sets member tId.
        /// </summary>
        public ZENTERIX.UserId tId
        {
            get;
            set;
        }

        private long _lUid;
        /// <summary>
        /// Gets or sets member lUid.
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
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // tId is a UserId, and the cast fixes the call to the JceStruct overload of Write.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lUid, 1);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // ReadFrom passes tId's current value into Read, casts the result back to UserId and
            // replaces the member with it.
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.UserId>(tId, "tId");
            _jd.Display(lUid, "lUid");
        }
    }
    // GetMasterSkillInfoOnSeatReq
}

/*
 * Serializes a request of a UserId and a long lPresenterUid with Jce, with tId under tag 0 and
 * lPresenterUid under tag 1. WriteTo, ReadFrom and Display use the same order.
 * MasterProfileInRoomReq has the same members and tags, but the two are separate types.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Req implementation class of HasMasterSeatInRoomReq.
    /// </summary>
    public sealed class HasMasterSeatInRoomReq : JceStruct
    {
        public HasMasterSeatInRoomReq()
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
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // The JceStruct cast binds the JceStruct overload of Write for tId.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // Read receives tId's current value and tag 0. Its result is cast back to UserId and
            // replaces the member.
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.UserId>(tId, "tId");
            _jd.Display(lPresenterUid, "lPresenterUid");
        }
    }
    // HasMasterSeatInRoomReq
}

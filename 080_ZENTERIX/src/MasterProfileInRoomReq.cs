/*
 * Serializes a request of a UserId and a long lPresenterUid for Jce, with tId at tag 0 and
 * lPresenterUid at tag 1. WriteTo, ReadFrom and Display use the same order. HasMasterSeatInRoomReq
 * has the same two members and tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Req implementation class of MasterProfileInRoomReq.
    /// </summary>
    public sealed class MasterProfileInRoomReq : JceStruct
    {
        public MasterProfileInRoomReq()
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
            // The JceStruct cast binds the JceStruct overload of Write. tId is null on a new
            // instance until it is set.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // Read gets tId's current value with tag 0. Its result is cast back to UserId before
            // it replaces the member.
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
    // MasterProfileInRoomReq
}

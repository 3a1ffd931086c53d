/*
 * Moves a request of a UserId and a long lUid through Jce, with tId under tag 0 and lUid under tag
 * 1. ReadFrom and Display handle the same members in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Req implementation class of GetUserProfileReq.
    /// </summary>
    public sealed class GetUserProfileReq : JceStruct
    {
        public GetUserProfileReq()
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
            // Casting tId to JceStruct binds the JceStruct overload of Write. tId is null on a new
            // instance until a caller sets it.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lUid, 1);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            // lUid's current value goes into Read with tag 1, and the returned long replaces it.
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
    // GetUserProfileReq
}

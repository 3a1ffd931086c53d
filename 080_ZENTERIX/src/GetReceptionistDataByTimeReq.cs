/*
 * Serializes a request of a UserId and a long lOfferSeatTime for Jce, with tId under tag 0 and
 * lOfferSeatTime under tag 1. WriteTo, ReadFrom and Display follow that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Req implementation class of GetReceptionistDataByTimeReq.
    /// </summary>
    public sealed class GetReceptionistDataByTimeReq : JceStruct
    {
        public GetReceptionistDataByTimeReq()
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

        /// <summary>
        /// A plain long with no unit or range check in this class. Whatever the caller stores is
        /// written as is, and a new instance holds 0.
        /// </summary>
        private long _lOfferSeatTime;
        /// <summary>
        /// Gets or sets member lOfferSeatTime.
        /// </summary>
        public long lOfferSeatTime
        {
            get
            {
                return _lOfferSeatTime;
            }
            set
            {
                _lOfferSeatTime = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // The JceStruct cast binds the JceStruct overload of Write for tId, which is null
            // unless a caller has set it.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lOfferSeatTime, 1);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.lOfferSeatTime = _is.Read(this.lOfferSeatTime, 1, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.UserId>(tId, "tId");
            _jd.Display(lOfferSeatTime, "lOfferSeatTime");
        }
    }
    // GetReceptionistDataByTimeReq
}

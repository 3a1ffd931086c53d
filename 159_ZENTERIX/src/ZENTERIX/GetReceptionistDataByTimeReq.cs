#pragma warning disable 1591

namespace ZENTERIX
{
    /// <summary>
    /// accompanyui.getReceptionistDataByTime: the receptionist's figures since lOfferSeatTime, the
    /// time the user took the seat. No file gives the tags: in the order the callers set the fields.
    /// </summary>
    public sealed class GetReceptionistDataByTimeReq : Wup.Jce.JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }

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
        private long _lOfferSeatTime = default(long);

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lOfferSeatTime, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lOfferSeatTime = _is.Read(lOfferSeatTime, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lOfferSeatTime, "lOfferSeatTime");
        }
    }; // End of struct GetReceptionistDataByTimeReq
}

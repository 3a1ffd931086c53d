/*
 * Holds one video entry: a numeric id at tag 0, a title at tag 1 and a payment id at tag 2. Jce
 * encodes and decodes it with the same tag numbers in both directions. PlayMatchVod and
 * ShowVodList nest it.
 */
namespace VelreNex.WelriVo
{
    public class VodVideoInfo : Wup.Jce.JceStruct
    {
        private long _lVid;
        private string _sTitle = "";
        private string _sPaymentId = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lVid = _is.Read(lVid, 0, false);
            sTitle = _is.Read(sTitle, 1, false);
            sPaymentId = _is.Read(sPaymentId, 2, false);
        }

        public long lVid
        {
            get { return _lVid; }
            set { _lVid = value; }
        }

        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The long id goes through the two-argument Write, while the two strings pass false as
            // a third argument.
            _os.Write(lVid, 0);
            _os.Write(sTitle, 1, false);
            _os.Write(sPaymentId, 2, false);
        }

        public string sPaymentId
        {
            get { return _sPaymentId; }
            set { _sPaymentId = value; }
        }
    }
}

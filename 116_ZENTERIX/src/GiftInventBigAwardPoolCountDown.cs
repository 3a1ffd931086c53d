/*
 * Jce record holding an integer status under tag 0, a string under tag 1 and an integer count of
 * seconds under tag 2; GiftInventGetPanelInfoRsp carries it as tAwardPoolCountDown at its tag 1.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventBigAwardPoolCountDown : JceStruct
    {

        private int _iStatus = 0;
        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                _iStatus = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string, so a new instance serializes "" for tag 1 until a caller
        /// sets it.
        /// </summary>
        private string _sOpenHourTime = "";
        public string sOpenHourTime
        {
            get
            {
                return _sOpenHourTime;
            }
            set
            {
                _sOpenHourTime = value;
            }
        }

        private int _iSeconds = 0;
        public int iSeconds
        {
            get
            {
                return _iSeconds;
            }
            set
            {
                _iSeconds = value;
            }
        }

        /// <summary>
        /// Tags are fixed per field; reordering these lines without changing the numbers keeps the
        /// encoding, but changing a number does not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iStatus, 0);
            _os.Write(sOpenHourTime, 1);
            _os.Write(iSeconds, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads are all optional, and each one passes the current property value to Read.
            iStatus = _is.Read(iStatus, 0, false);
            sOpenHourTime = _is.Read(sOpenHourTime, 1, false);
            iSeconds = _is.Read(iSeconds, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iStatus, "iStatus");
            _ds.Display(sOpenHourTime, "sOpenHourTime");
            _ds.Display(iSeconds, "iSeconds");
        }
    }
}

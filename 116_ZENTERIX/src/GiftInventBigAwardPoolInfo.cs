/*
 * Jce record describing a pool by one long score and three integers, under tags 0 to 3.
 * GiftInventGetPanelInfoRsp embeds it as tAwardPoolInfo at tag 0, so the panel response nests this
 * record inside its own encoding. WriteTo, ReadFrom and Display all visit the fields in the same
 * order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventBigAwardPoolInfo : JceStruct
    {

        /// <summary>
        /// The only long field here, so it can hold values past int.MaxValue, for example
        /// 3000000000, which an int field would not accept.
        /// </summary>
        private long _lAwardPoolScore = 0;
        public long lAwardPoolScore
        {
            get
            {
                return _lAwardPoolScore;
            }
            set
            {
                _lAwardPoolScore = value;
            }
        }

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

        private int _iAwardGiftValue = 0;
        public int iAwardGiftValue
        {
            get
            {
                return _iAwardGiftValue;
            }
            set
            {
                _iAwardGiftValue = value;
            }
        }

        private int _iAwardGiftCount = 0;
        public int iAwardGiftCount
        {
            get
            {
                return _iAwardGiftCount;
            }
            set
            {
                _iAwardGiftCount = value;
            }
        }

        /// <summary>
        /// Writes tags 0 through 3 in ascending order; ReadFrom expects exactly these numbers for
        /// each field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lAwardPoolScore, 0);
            _os.Write(iStatus, 1);
            _os.Write(iAwardGiftValue, 2);
            _os.Write(iAwardGiftCount, 3);
        }

        /// <summary>
        /// Each read passes false, making every tag optional, so a message that omits a field can
        /// still be read here.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lAwardPoolScore = _is.Read(lAwardPoolScore, 0, false);
            iStatus = _is.Read(iStatus, 1, false);
            iAwardGiftValue = _is.Read(iAwardGiftValue, 2, false);
            iAwardGiftCount = _is.Read(iAwardGiftCount, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lAwardPoolScore, "lAwardPoolScore");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iAwardGiftValue, "iAwardGiftValue");
            _ds.Display(iAwardGiftCount, "iAwardGiftCount");
        }
    }
}

/*
 * Small Jce record pairing an integer type under tag 0 with a long score under tag 1, serialized,
 * deserialized and displayed in that order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventAwardPool : JceStruct
    {

        private int _iAwardPoolType = 0;
        public int iAwardPoolType
        {
            get
            {
                return _iAwardPoolType;
            }
            set
            {
                _iAwardPoolType = value;
            }
        }

        /// <summary>
        /// Held as a long, so scores beyond the int range survive a round trip; ReadFrom passes the
        /// long value to Read, which selects the 64-bit overload.
        /// </summary>
        private long _lScore = 0;
        public long lScore
        {
            get
            {
                return _lScore;
            }
            set
            {
                _lScore = value;
            }
        }

        /// <summary>
        /// The tag numbers 0 and 1 must match those in ReadFrom, or a peer would place the values
        /// in the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAwardPoolType, 0);
            _os.Write(lScore, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAwardPoolType = _is.Read(iAwardPoolType, 0, false);
            lScore = _is.Read(lScore, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAwardPoolType, "iAwardPoolType");
            _ds.Display(lScore, "lScore");
        }
    }
}

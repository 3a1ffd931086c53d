/*
 * Jce record pairing a string key under tag 0 with a long total under tag 1, serialized and read
 * in that order and printed by name.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventLayeredUserSendGift : JceStruct
    {

        private string _sLayeredUserKey = "";
        public string sLayeredUserKey
        {
            get
            {
                return _sLayeredUserKey;
            }
            set
            {
                _sLayeredUserKey = value;
            }
        }

        /// <summary>
        /// A long field, so totals beyond int.MaxValue round-trip; the long is passed to Read to
        /// decode tag 1.
        /// </summary>
        private long _lProbabilityTotal = 0;
        public long lProbabilityTotal
        {
            get
            {
                return _lProbabilityTotal;
            }
            set
            {
                _lProbabilityTotal = value;
            }
        }

        /// <summary>
        /// The tag numbers here must stay equal to those in ReadFrom, since the wire format carries
        /// only tags and not names.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sLayeredUserKey, 0);
            _os.Write(lProbabilityTotal, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sLayeredUserKey = _is.Read(sLayeredUserKey, 0, false);
            lProbabilityTotal = _is.Read(lProbabilityTotal, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sLayeredUserKey, "sLayeredUserKey");
            _ds.Display(lProbabilityTotal, "lProbabilityTotal");
        }
    }
}

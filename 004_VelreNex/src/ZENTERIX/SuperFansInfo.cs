/*
 * Holds a long and an int and moves them to and from a Jce stream under tags 0 and 1, and Display
 * renders them as labelled text. WriteTo and ReadFrom must use the same tag numbers, because the
 * tag is what identifies each field in the stream.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SuperFansInfo : JceStruct
    {
        private long _lSFExpiredTS;
        private int _iSFFlag;

        public long lSFExpiredTS
        {
            set => _lSFExpiredTS = value;
            get => _lSFExpiredTS;
        }

        public int iSFFlag
        {
            set => _iSFFlag = value;
            get => _iSFFlag;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lSFExpiredTS, 0);
            _os.Write(iSFFlag, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The false marks each tag as optional, so if a field is absent the value passed in is
            // kept.
            lSFExpiredTS = _is.Read(lSFExpiredTS, 0, false);
            iSFFlag = _is.Read(iSFFlag, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(lSFExpiredTS, "lSFExpiredTS");
            _ds.Display(iSFFlag, "iSFFlag");
        }
    }
}

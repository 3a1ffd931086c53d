/*
 * Pairs an emoticon identifier string with an integer frame index and serializes them in the Jce
 * format: sEmoticonId under tag 0 and iFrameIdx under tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ExpressionEmoticonMsg : JceStruct
    {
        private string _sEmoticonId = "";
        public string sEmoticonId
        {
            get
            {
                return _sEmoticonId;
            }
            set
            {
                _sEmoticonId = value;
            }
        }

        private int _iFrameIdx = 0;
        public int iFrameIdx
        {
            get
            {
                return _iFrameIdx;
            }
            set
            {
                _iFrameIdx = value;
            }
        }

        /// <summary>
        /// The string goes first with the extra false argument, then the integer; tags 0 and 1 must
        /// match ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sEmoticonId, 0, false);
            _os.Write(iFrameIdx, 1);
        }

        /// <summary>
        /// Both reads are optional, so a payload without tag 1 leaves iFrameIdx at its earlier
        /// value, which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sEmoticonId = _is.Read(sEmoticonId, 0, false);
            iFrameIdx = _is.Read(iFrameIdx, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sEmoticonId, "sEmoticonId");
            _ds.Display(iFrameIdx, "iFrameIdx");
        }
    }

}

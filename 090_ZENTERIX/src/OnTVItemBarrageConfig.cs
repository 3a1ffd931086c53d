/*
 * Pairs one string with two ints, serialized by tag. The tag order follows WriteTo, not the field
 * declarations: sContent is tag 0 although its field is declared last.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVItemBarrageConfig : JceStruct
    {
        private int _iItemId = 0;
        private int _iItemNum = 0;
        /// <summary>
        /// Starts as an empty string, so a fresh instance never holds null here unless a caller
        /// sets it.
        /// </summary>
        private string _sContent = "";
        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }
        public int iItemId
        {
            get { return _iItemId; }
            set { _iItemId = value; }
        }
        public int iItemNum
        {
            get { return _iItemNum; }
            set { _iItemNum = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sContent, 0, false);
            _os.Write(iItemId, 1);
            _os.Write(iItemNum, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read uses the tag its WriteTo line used, and tag 0 is the string; putting an
            // int at tag 0 would no longer match data written by this class.
            sContent = _is.Read(sContent, 0, false);
            iItemId = _is.Read(iItemId, 1, false);
            iItemNum = _is.Read(iItemNum, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sContent, "sContent");
            _ds.Display(iItemId, "iItemId");
            _ds.Display(iItemNum, "iItemNum");
        }
    }
}

/*
 * Holds five ints and one string under tags 0 to 5, with the string at tag 3 between the ints. It
 * shares the names sContent, iItemId and iItemNum with OnTVItemBarrageConfig but at tags 3, 4 and
 * 5 instead of 0, 1 and 2, so the two layouts are not interchangeable on the wire.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVItemBarrageCount : JceStruct
    {
        private int _iTVType;
        private int _iTVColor;
        private int _iNum;
        /// <summary>
        /// This is the only field with an initializer; the ints start at zero by default and the
        /// string starts empty.
        /// </summary>
        private string _sContent = "";
        private int _iItemId;
        private int _iItemNum;
        public int iTVType
        {
            get { return _iTVType; }
            set { _iTVType = value; }
        }
        public int iTVColor
        {
            get { return _iTVColor; }
            set { _iTVColor = value; }
        }
        public int iNum
        {
            get { return _iNum; }
            set { _iNum = value; }
        }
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
            _os.Write(iTVType, 0);
            _os.Write(iTVColor, 1);
            _os.Write(iNum, 2);
            // The string is written with an extra false argument, as every string in these structs
            // is, while ints take only a value and a tag.
            _os.Write(sContent, 3, false);
            _os.Write(iItemId, 4);
            _os.Write(iItemNum, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iTVType = _is.Read(iTVType, 0, false);
            iTVColor = _is.Read(iTVColor, 1, false);
            iNum = _is.Read(iNum, 2, false);
            sContent = _is.Read(sContent, 3, false);
            iItemId = _is.Read(iItemId, 4, false);
            // Tags 4 and 5 are read last, and data lacking them leaves the item fields at their
            // current values.
            iItemNum = _is.Read(iItemNum, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iTVType, "iTVType");
            _ds.Display(iTVColor, "iTVColor");
            _ds.Display(iNum, "iNum");
            _ds.Display(sContent, "sContent");
            _ds.Display(iItemId, "iItemId");
            _ds.Display(iItemNum, "iItemNum");
        }
    }
}

/*
 * Describes one element of OnTVSettingInfo's vPack list: four ints followed by a string, under
 * tags 0 to 4. Every field has an explicit default, zero or empty, so a fresh instance carries no
 * null field.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVItemPackage : JceStruct
    {
        private int _iItemId = 0;
        private int _iItemNum = 0;
        private int _iTVType = 0;
        private int _iTVColor = 0;
        private string _sContent = "";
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
        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemId, 0);
            _os.Write(iItemNum, 1);
            _os.Write(iTVType, 2);
            _os.Write(iTVColor, 3);
            // Unlike OnTVItemBarrageCount, which puts type and color first, this struct places
            // iItemId and iItemNum at tags 0 and 1 and the string last at tag 4.
            _os.Write(sContent, 4, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iItemId = _is.Read(iItemId, 0, false);
            iItemNum = _is.Read(iItemNum, 1, false);
            iTVType = _is.Read(iTVType, 2, false);
            iTVColor = _is.Read(iTVColor, 3, false);
            // Each Read uses the same tag as its WriteTo line; renumbering one side alone would
            // put values into the wrong fields.
            sContent = _is.Read(sContent, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iItemId, "iItemId");
            _ds.Display(iItemNum, "iItemNum");
            _ds.Display(iTVType, "iTVType");
            _ds.Display(iTVColor, "iTVColor");
            _ds.Display(sContent, "sContent");
        }
    }
}

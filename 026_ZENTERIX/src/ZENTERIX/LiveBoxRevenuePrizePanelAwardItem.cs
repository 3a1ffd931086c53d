/*
 * Holds one award entry of the box-opening prize panel and serializes it with Jce. WriteTo emits
 * the four fields under tags 0 to 3, ReadFrom reads them back under the same tags, and Display
 * renders them for text dumps.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 开宝箱获得奖品面板中的一条奖品数据
    /// </summary>
    public sealed class LiveBoxRevenuePrizePanelAwardItem : JceStruct
    {
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public string sImage
        {
            get { return _sImage; }
            set { _sImage = value; }
        }

        public string sTagIcon
        {
            get { return _sTagIcon; }
            set { _sTagIcon = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags must stay identical between WriteTo, ReadFrom and the peer's definition;
            // renumbering one breaks decoding of payloads encoded with the old number.
            _os.Write(iType, 0);
            _os.Write(sName, 1, true);
            _os.Write(sImage, 2, true);
            _os.Write(sTagIcon, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value in and assigns the result back; the false
            // argument marks the tag as not required.
            iType = _is.Read(iType, 0, false);
            sName = _is.Read(sName, 1, false);
            sImage = _is.Read(sImage, 2, false);
            sTagIcon = _is.Read(sTagIcon, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(sName, "sName");
            _ds.Display(sImage, "sImage");
            _ds.Display(sTagIcon, "sTagIcon");
        }

        private int _iType = 0;
        private string _sName = "";
        private string _sImage = "";
        private string _sTagIcon = "";
    }
}

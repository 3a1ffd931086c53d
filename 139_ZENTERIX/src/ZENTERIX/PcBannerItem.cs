using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    //PC客户端-轮播图信息数据结构
    public sealed class PcBannerItem : JceStruct
    {
        private string _sBannerImage = "";
        //大图地址
        public string sBannerImage { get { return _sBannerImage; } set { _sBannerImage = value; } }

        private string _sBannerSmallImage = "";
        //小图地址
        public string sBannerSmallImage { get { return _sBannerSmallImage; } set { _sBannerSmallImage = value; } }

        private string _sAction = "";
        //文字
        public string sAction { get { return _sAction; } set { _sAction = value; } }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 to 2 are the wire contract; ReadFrom must use the same number for each field,
            // and a new field has to take tag 3 rather than renumber existing ones.
            _os.Write(sBannerImage, 0, true);
            _os.Write(sBannerSmallImage, 1, true);
            _os.Write(sAction, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as optional, so a missing tag never throws; the property keeps
            // the value passed in, which for a new instance is the empty string.
            sBannerImage = _is.Read(sBannerImage, 0, false);
            sBannerSmallImage = _is.Read(sBannerSmallImage, 1, false);
            sAction = _is.Read(sAction, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Fields are listed in tag order, so the text dump reads in the same order as the wire
            // layout.
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(sBannerImage, "sBannerImage");
            d.Display(sBannerSmallImage, "sBannerSmallImage");
            d.Display(sAction, "sAction");
        }
    }
}

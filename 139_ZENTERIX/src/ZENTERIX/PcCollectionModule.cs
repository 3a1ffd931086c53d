using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    //热门合集：推荐扩展 收藏功能
    public sealed class PcCollectionModule : JceStruct
    {
        private string _sModuleName = "";
        //模块名字
        public string sModuleName { get { return _sModuleName; } set { _sModuleName = value; } }

        /// <summary>
        /// Carried as an int rather than a bool; when tag 1 is missing on read it keeps its current
        /// value, 0 for a new instance.
        /// </summary>
        private int _iShowMoudle = 0;
        //是否显示该模块  true显示该模块，false不显示
        public int iShowMoudle { get { return _iShowMoudle; } set { _iShowMoudle = value; } }

        //收藏卡片列表
        public List< PcCollectionSlotAdPlaylet> vCollectionList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sModuleName, 0, true);
            _os.Write(iShowMoudle, 1);
            _os.Write(vCollectionList, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sModuleName = _is.Read(sModuleName, 0, false);
            iShowMoudle = _is.Read(iShowMoudle, 1, false);
            // Lists have no initializer, unlike the string and int fields, so if tag 2 is absent
            // the current list is kept, which may be null.
            vCollectionList = (List< PcCollectionSlotAdPlaylet>)(object)_is.Read(vCollectionList, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(sModuleName, "sModuleName");
            d.Display(iShowMoudle, "iShowMoudle");
            d.Display(vCollectionList, "vCollectionList");
        }
    }
}

/*
 * Carries one ranked item as a JCE struct with eight tagged fields: six strings, an int, a list of
 * MiniGameTag and a nested RetMiniProgram. WriteTo and ReadFrom give each property the same tag, 0
 * through 7 in declaration order. On the wire the tag, not the call order, identifies a field, so
 * a renumbering must be made on both sides and with any peer. Display walks the same order to
 * produce readable text. Every read is optional, so a partial payload still loads.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace AD
{
    /// <summary>小游戏推荐榜元素</summary>
    public sealed class MiniGameRankItem : JceStruct
    {
        #region
        /// <summary>
        /// The string backing fields start as empty strings rather than null. The list and the
        /// nested struct below have no initializer, so they start as null.
        /// </summary>
        private string _sId = "";
        private string _sName = "";
        private string _sIcon = "";
        private int _iIsAd;
        private string _sDesc = "";
        private string _sGameConf = "";
        #endregion
        /// <summary>游戏Id</summary>
        public string sId
        {
            get => _sId;
            set => _sId = value;
        }
        /// <summary>游戏名字</summary>
        public string sName
        {
            get => _sName;
            set => _sName = value;
        }
        /// <summary>游戏播放器左下角展示icon</summary>
        public string sIcon
        {
            get => _sIcon;
            set => _sIcon = value;
        }
        /// <summary>游戏标签</summary>
        public List<MiniGameTag> vTags { get; set; }
        /// <summary>是否是广告，0：自然，1：广告</summary>
        public int iIsAd
        {
            get => _iIsAd;
            set => _iIsAd = value;
        }
        public RetMiniProgram tRetMiniProgram { get; set; }
        /// <summary>描述</summary>
        public string sDesc
        {
            get => _sDesc;
            set => _sDesc = value;
        }
        /// <summary>额外的游戏配置，JSON字符串</summary>
        public string sGameConf
        {
            get => _sGameConf;
            set => _sGameConf = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The trailing true is passed only for string fields. The int, the list and the nested
            // struct use the two-argument overload.
            _os.Write(sId, 0, true);
            _os.Write(sName, 1, true);
            _os.Write(sIcon, 2, true);
            _os.Write(vTags, 3);
            _os.Write(iIsAd, 4);
            _os.Write(tRetMiniProgram, 5);
            _os.Write(sDesc, 6, true);
            _os.Write(sGameConf, 7, true);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            sName = _is.Read(sName, 1, false);
            sIcon = _is.Read(sIcon, 2, false);
            // The result is cast back to the property's type, so a read that yields any other type
            // throws InvalidCastException here.
            vTags = (List<MiniGameTag>) _is.Read(vTags, 3, false);
            iIsAd = _is.Read(iIsAd, 4, false);
            tRetMiniProgram = (RetMiniProgram) _is.Read(tRetMiniProgram, 5, false);
            sDesc = _is.Read(sDesc, 6, false);
            sGameConf = _is.Read(sGameConf, 7, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sId, "sId");
            _jd.Display(sName, "sName");
            _jd.Display(sIcon, "sIcon");
            _jd.Display(vTags, "vTags");
            _jd.Display(iIsAd, "iIsAd");
            _jd.Display(tRetMiniProgram, "tRetMiniProgram");
            _jd.Display(sDesc, "sDesc");
            _jd.Display(sGameConf, "sGameConf");
        }
    }

}

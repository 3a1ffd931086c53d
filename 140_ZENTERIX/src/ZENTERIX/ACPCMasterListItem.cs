/*
 * Describes one card in a list of service providers: user id, nickname, avatar, video covers,
 * tags, a skill, a price, miscellaneous stats and an order-page URL. Scalars and strings are
 * backed by private fields with non-null defaults. The lists and nested structs are
 * auto-properties that start as null. WriteTo sends nine members under tags 0 to 8, ReadFrom reads
 * the same tags back, and Display prints them by name.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;

    /// <summary>
    /// 约玩-大厅
    /// </summary>
    public sealed class ACPCMasterListItem : Wup.Jce.JceStruct
    {
        private long _lUid = 0;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private string _sOrderPannelUrl = "";

        /// <summary>
        /// 用户ID
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }

        /// <summary>
        /// 头像
        /// </summary>
        public string sAvatarUrl
        {
            get
            {
                return _sAvatarUrl;
            }
            set
            {
                _sAvatarUrl = value;
            }
        }

        /// <summary>
        /// Holds ACPCMaterListVideoCover entries. Like vTag and the three nested structs declared
        /// below it, it stays null until it is assigned or read.
        /// </summary>
        public List<ACPCMaterListVideoCover> vCoverVideoInfo { get; set; } = null;
        /// <summary>
        /// 标签(最多两个)
        /// </summary>
        public List<ACCommonMasterTag> vTag { get; set; } = null;
        /// <summary>
        /// 技能信息
        /// </summary>
        public ACPCMasterListSkill tSkill { get; set; } = null;
        /// <summary>
        /// 价格
        /// </summary>
        public ACPCMasterListPrice tPrice { get; set; } = null;
        /// <summary>
        /// 杂项信息
        /// </summary>
        public ACPCMasterListMisc tMisc { get; set; } = null;
        /// <summary>
        /// 嗨点H5中下单页面Url
        /// </summary>
        public string sOrderPannelUrl
        {
            get
            {
                return _sOrderPannelUrl;
            }
            set
            {
                _sOrderPannelUrl = value;
            }
        }
        /// <summary>
        /// Tags 0 to 8 follow the order in which the properties are declared. Any new member needs
        /// a tag not already used here, with the same number in ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, true);
            _os.Write(this.sAvatarUrl, 2, true);
            _os.Write(this.vCoverVideoInfo, 3);
            _os.Write(this.vTag, 4);
            _os.Write(this.tSkill, 5);
            _os.Write(this.tPrice, 6);
            _os.Write(this.tMisc, 7);
            _os.Write(this.sOrderPannelUrl, 8, true);
        }

        /// <summary>
        /// Nested structs and lists are passed their current property value, which is null unless
        /// it was set beforehand. The string and long members are passed their non-null defaults.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.vCoverVideoInfo = _is.Read(this.vCoverVideoInfo, 3, false);
            this.vTag = _is.Read(this.vTag, 4, false);
            this.tSkill = _is.Read(this.tSkill, 5, false);
            this.tPrice = _is.Read(this.tPrice, 6, false);
            this.tMisc = _is.Read(this.tMisc, 7, false);
            this.sOrderPannelUrl = _is.Read(this.sOrderPannelUrl, 8, false);
        }

        /// <summary>
        /// Prints all nine members in the same order as the tags.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.vCoverVideoInfo, "vCoverVideoInfo");
            _ds.Display(this.vTag, "vTag");
            _ds.Display(this.tSkill, "tSkill");
            _ds.Display(this.tPrice, "tPrice");
            _ds.Display(this.tMisc, "tMisc");
            _ds.Display(this.sOrderPannelUrl, "sOrderPannelUrl");
        }

    }
}

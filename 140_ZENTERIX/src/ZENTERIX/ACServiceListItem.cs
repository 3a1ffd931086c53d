/*
 * Describes a skill card in a service list: an id string, skill id and name, icon, title with an
 * optional tag, description with a tag list, a price and a click action. Strings are backed fields
 * that default to empty. tTitleTag, vTag and tPrice are auto-properties that start as null.
 * WriteTo writes ten members under tags 0 to 9 in declaration order, ReadFrom reads the same tags,
 * and Display prints them by name.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;

    /// <summary>
    /// 约玩-卡片-技能卡片
    /// </summary>
    public sealed class ACServiceListItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// sId is a string, not a number, and is separate from iSkillId; the two are written under
        /// tags 0 and 1.
        /// </summary>
        private string _sId = "";
        private int _iSkillId = 0;
        private string _sSkillName = "";
        private string _sIconUrl = "";
        private string _sTitle = "";
        private string _sDesc = "";
        /// <summary>
        /// sAction holds the click target as a string; it is not parsed or validated here.
        /// </summary>
        private string _sAction = "";

        /// <summary>
        /// 与上一期保持一致
        /// </summary>
        public string sId
        {
            get
            {
                return _sId;
            }
            set
            {
                _sId = value;
            }
        }

        /// <summary>
        /// 约玩技能id
        /// </summary>
        public int iSkillId
        {
            get
            {
                return _iSkillId;
            }
            set
            {
                _iSkillId = value;
            }
        }

        /// <summary>
        /// 技能名称
        /// </summary>
        public string sSkillName
        {
            get
            {
                return _sSkillName;
            }
            set
            {
                _sSkillName = value;
            }
        }

        /// <summary>
        /// 标题图标
        /// </summary>
        public string sIconUrl
        {
            get
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl = value;
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        /// <summary>
        /// 标题标签
        /// </summary>
        public ACServiceListTag tTitleTag { get; set; } = null;
        /// <summary>
        /// 描述
        /// </summary>
        public string sDesc
        {
            get
            {
                return _sDesc;
            }
            set
            {
                _sDesc = value;
            }
        }

        /// <summary>
        /// 描述标签列表
        /// </summary>
        public List<ACServiceListTag> vTag { get; set; } = null;
        /// <summary>
        /// 价格
        /// </summary>
        public ACServiceListPrice tPrice { get; set; } = null;
        /// <summary>
        /// 点击跳转
        /// </summary>
        public string sAction
        {
            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }
        /// <summary>
        /// tTitleTag and vTag both use ACServiceListTag, one as a single struct under tag 5 and the
        /// other as a list under tag 7. The tag number is what tells them apart in the stream.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.iSkillId, 1);
            _os.Write(this.sSkillName, 2, true);
            _os.Write(this.sIconUrl, 3, true);
            _os.Write(this.sTitle, 4, true);
            _os.Write(this.tTitleTag, 5);
            _os.Write(this.sDesc, 6, true);
            _os.Write(this.vTag, 7);
            _os.Write(this.tPrice, 8);
            _os.Write(this.sAction, 9, true);
        }

        /// <summary>
        /// Reads in tag order 0 to 9. The nested members are passed their current value, which is
        /// null on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.iSkillId = _is.Read(this.iSkillId, 1, false);
            this.sSkillName = _is.Read(this.sSkillName, 2, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 3, false);
            this.sTitle = _is.Read(this.sTitle, 4, false);
            this.tTitleTag = _is.Read(this.tTitleTag, 5, false);
            this.sDesc = _is.Read(this.sDesc, 6, false);
            this.vTag = _is.Read(this.vTag, 7, false);
            this.tPrice = _is.Read(this.tPrice, 8, false);
            this.sAction = _is.Read(this.sAction, 9, false);
        }

        /// <summary>
        /// Prints the ten members in the order they are written, including the title tag, the tag
        /// list and the price.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sId, "sId");
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.sSkillName, "sSkillName");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.tTitleTag, "tTitleTag");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.vTag, "vTag");
            _ds.Display(this.tPrice, "tPrice");
            _ds.Display(this.sAction, "sAction");
        }

    }
}

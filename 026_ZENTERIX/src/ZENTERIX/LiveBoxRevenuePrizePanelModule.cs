/*
 * Describes the box-opening prize panel: header strings, a rule button and its action, a
 * background image, a type code and a list of panel entries. WriteTo and ReadFrom map the fields
 * to Jce tags 0 to 7 in declaration order, with the entry list under tag 5 as
 * LiveBoxRevenuePrizePanelItem values. Display dumps the same fields in the same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 开宝箱获得奖品面板
    /// </summary>
    public sealed class LiveBoxRevenuePrizePanelModule : JceStruct
    {
        public string sAvatar
        {
            get { return _sAvatar; }
            set { _sAvatar = value; }
        }

        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        public string sSubTitle
        {
            get { return _sSubTitle; }
            set { _sSubTitle = value; }
        }

        public string sRuleButton
        {
            get { return _sRuleButton; }
            set { _sRuleButton = value; }
        }

        public string sRuleAction
        {
            get { return _sRuleAction; }
            set { _sRuleAction = value; }
        }

        /// <summary>
        /// Unlike the string fields it has no default, so it is null until set or read.
        /// </summary>
        public List<LiveBoxRevenuePrizePanelItem> vPanelItem { get; set; }

        public string sBackImage
        {
            get { return _sBackImage; }
            set { _sBackImage = value; }
        }

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAvatar, 0, true);
            _os.Write(sTitle, 1, true);
            _os.Write(sSubTitle, 2, true);
            _os.Write(sRuleButton, 3, true);
            _os.Write(sRuleAction, 4, true);
            // Writes keep ascending tag order matching ReadFrom; changing a number breaks payloads
            // encoded with the old one.
            _os.Write(vPanelItem, 5);
            _os.Write(sBackImage, 6, true);
            _os.Write(iType, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sAvatar = _is.Read(sAvatar, 0, false);
            sTitle = _is.Read(sTitle, 1, false);
            sSubTitle = _is.Read(sSubTitle, 2, false);
            sRuleButton = _is.Read(sRuleButton, 3, false);
            sRuleAction = _is.Read(sRuleAction, 4, false);
            // The list read returns an object that is cast back to the entry-list type, with the
            // current value passed in as for the string fields.
            vPanelItem = (List<LiveBoxRevenuePrizePanelItem>)_is.Read(vPanelItem, 5, false);
            sBackImage = _is.Read(sBackImage, 6, false);
            iType = _is.Read(iType, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sAvatar, "sAvatar");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sSubTitle, "sSubTitle");
            _ds.Display(sRuleButton, "sRuleButton");
            _ds.Display(sRuleAction, "sRuleAction");
            _ds.Display(vPanelItem, "vPanelItem");
            _ds.Display(sBackImage, "sBackImage");
            _ds.Display(iType, "iType");
        }

        /// <summary>
        /// String backing fields start as empty strings, so a newly built panel holds empty text
        /// rather than null for any field never set.
        /// </summary>
        private int _iType = 0;
        private string _sAvatar = "";
        private string _sTitle = "";
        private string _sSubTitle = "";
        private string _sRuleButton = "";
        private string _sRuleAction = "";
        private string _sBackImage = "";
    }
}

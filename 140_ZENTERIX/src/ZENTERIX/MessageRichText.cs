/*
 * Defines three Jce wire structures: a styled rich-text message, the text items it holds, and a
 * notice that carries two lists of such messages. Each type overrides WriteTo, ReadFrom and
 * Display from JceStruct and handles its fields under fixed numeric tags. A field's tag must be
 * the same in all three methods and on whatever peer decodes the bytes. MessageRichTextNotice
 * holds lists of MessageRichText, which hold lists of MessageRichTextItem, so the library recurses
 * through the nested list fields when it reads or writes them. String fields start as empty
 * strings, and list fields start as null.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Summary description for MessageRichText.
    /// </summary>
    public sealed class MessageRichText : JceStruct
    {
        /// <summary>
        /// String backing fields start as "" rather than null, so an instance whose strings were
        /// never set writes empty strings under tags 0, 3 and 4.
        /// </summary>
        private string _sUAFilter = "";
        private string _sImage = "";
        private string _sAction = "";
        /// <summary>
        /// The four colors are plain ints that default to 0; this class stores and transfers them
        /// without interpreting their values.
        /// </summary>
        private int _iBrightBorderColor;
        private int _iBrightBackgroundColor;
        private int _iDarkBorderColor;
        private int _iDarkBackgroundColor;

        public string sUAFilter
        {
            get => _sUAFilter;
            set => _sUAFilter = value;
        }

        /// <summary>
        /// Unlike the strings, the item list starts as null, so code that reads vContent from an
        /// instance that was never filled must handle null.
        /// </summary>
        public List<MessageRichTextItem> vContent { get; set; } = null;

        public string sImage
        {
            get => _sImage;
            set => _sImage = value;
        }

        public string sAction
        {
            get => _sAction;
            set => _sAction = value;
        }

        public int iBrightBorderColor
        {
            get => _iBrightBorderColor;
            set => _iBrightBorderColor = value;
        }

        public int iBrightBackgroundColor
        {
            get => _iBrightBackgroundColor;
            set => _iBrightBackgroundColor = value;
        }

        public int iDarkBorderColor
        {
            get => _iDarkBorderColor;
            set => _iDarkBorderColor = value;
        }

        public int iDarkBackgroundColor
        {
            get => _iDarkBackgroundColor;
            set => _iDarkBackgroundColor = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The tags run 0, 2, 3 and so on up to 8, and tag 1 is not used in this structure;
            // ReadFrom reads the same numbers, so changing a tag here needs the same change there.
            _os.Write(sUAFilter, 0, true);
            // Casting the list to object makes C# pick the library's general Write overload, which
            // then serializes the list and its MessageRichTextItem elements.
            _os.Write((object)vContent, 2);
            _os.Write(sImage, 3, true);
            _os.Write(sAction, 4, true);
            _os.Write(iBrightBorderColor, 5);
            _os.Write(iBrightBackgroundColor, 6);
            _os.Write(iDarkBorderColor, 7);
            _os.Write(iDarkBackgroundColor, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each field is read with the flag set to false, and the property's current value is
            // passed in as the starting value.
            sUAFilter = _is.Read(sUAFilter, 0, false);
            // The read returns an object, so the result is cast back to the concrete list type; a
            // different runtime type would throw InvalidCastException here.
            vContent = (List<ZENTERIX.MessageRichTextItem>)_is.Read(vContent, 2, false);
            sImage = _is.Read(sImage, 3, false);
            sAction = _is.Read(sAction, 4, false);
            iBrightBorderColor = _is.Read(iBrightBorderColor, 5, false);
            iBrightBackgroundColor = _is.Read(iBrightBackgroundColor, 6, false);
            iDarkBorderColor = _is.Read(iDarkBorderColor, 7, false);
            iDarkBackgroundColor = _is.Read(iDarkBackgroundColor, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Each field is passed with its name to a JceDisplayer at the given nesting level, in
            // the same order as the tags, to build a readable dump in the StringBuilder.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUAFilter, "sUAFilter");
            _ds.Display(vContent, "vContent");
            _ds.Display(sImage, "sImage");
            _ds.Display(sAction, "sAction");
            _ds.Display(iBrightBorderColor, "iBrightBorderColor");
            _ds.Display(iBrightBackgroundColor, "iBrightBackgroundColor");
            _ds.Display(iDarkBorderColor, "iDarkBorderColor");
            _ds.Display(iDarkBackgroundColor, "iDarkBackgroundColor");
        }
    }

    /// <summary>
    /// Summary description for MessageRichTextItem.
    /// </summary>
    public sealed class MessageRichTextItem : JceStruct
    {
        /// <summary>
        /// Item tags are 0, 2, 3 and 4, with tag 1 unused, and they match the numbers ReadFrom uses
        /// below.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sText, 0, true);
            _os.Write(sIcon, 2, true);
            _os.Write(iBrightColor, 3);
            _os.Write(iDarkColor, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The fields are read as not required, in the same tag order that WriteTo uses.
            sText = _is.Read(sText, 0, false);
            sIcon = _is.Read(sIcon, 2, false);
            iBrightColor = _is.Read(iBrightColor, 3, false);
            iDarkColor = _is.Read(iDarkColor, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sText, "sText");
            _ds.Display(sIcon, "sIcon");
            _ds.Display(iBrightColor, "iBrightColor");
            _ds.Display(iDarkColor, "iDarkColor");
        }
        /// <summary>
        /// The backing fields are declared after the methods; strings default to "" and both colors
        /// default to 0.
        /// </summary>
        private string _sText = "";
        private string _sIcon = "";
        private int _iBrightColor;
        private int _iDarkColor;

        /// <summary>
        /// Property sText.
        /// 
        /// </summary>
        public string sText
        {
            get => _sText;
            set => _sText = value;
        }

        /// <summary>
        /// Property sIcon.
        /// 
        /// </summary>
        public string sIcon
        {
            get => _sIcon;
            set => _sIcon = value;
        }

        /// <summary>
        /// Property iBrightColor.
        /// 
        /// </summary>
        public int iBrightColor
        {
            get => _iBrightColor;
            set => _iBrightColor = value;
        }

        /// <summary>
        /// Property iDarkColor.
        /// 
        /// </summary>
        public int iDarkColor
        {
            get => _iDarkColor;
            set => _iDarkColor = value;
        }
    }

    /// <summary>
    /// Summary description for MessageRichTextNotice.
    /// </summary>
    public sealed class MessageRichTextNotice : JceStruct
    {
        /// <summary>
        /// lPid defaults to 0, and sReportData defaults to an empty string, so it is never null
        /// unless it is set to null.
        /// </summary>
        private long _lPid;
        private string _sReportData = "";

        /// <summary>
        /// Property lPid.
        /// 
        /// </summary>
        public long lPid
        {
            get => _lPid;
            set => _lPid = value;
        }

        /// <summary>
        /// Property vBulletScreen.
        /// 
        /// </summary>
        public List<MessageRichText> vBulletScreen { get; set; } = null;

        /// <summary>
        /// Property vPublicScreen.
        /// 
        /// </summary>
        public List<MessageRichText> vPublicScreen { get; set; } = null;

        /// <summary>
        /// Property sReportData.
        /// 
        /// </summary>
        public string sReportData
        {
            get => _sReportData;
            set => _sReportData = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The notice writes lPid under tag 0, the two MessageRichText lists under tags 1 and
            // 2, and sReportData under tag 3; the library serializes each nested message.
            _os.Write(lPid, 0);
            // Both lists are cast to object to select the general Write overload, as in
            // MessageRichText.
            _os.Write((object)vBulletScreen, 1);
            _os.Write((object)vPublicScreen, 2);
            _os.Write(sReportData, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            // Each list read is cast back to List<MessageRichText>, and the tag numbers mirror
            // WriteTo.
            vBulletScreen = (List<ZENTERIX.MessageRichText>)_is.Read(vBulletScreen, 1, false);
            vPublicScreen = (List<ZENTERIX.MessageRichText>)_is.Read(vPublicScreen, 2, false);
            sReportData = _is.Read(sReportData, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(vBulletScreen, "vBulletScreen");
            _ds.Display(vPublicScreen, "vPublicScreen");
            _ds.Display(sReportData, "sReportData");
        }
    }
}

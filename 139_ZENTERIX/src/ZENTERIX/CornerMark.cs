using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Server-defined record for a corner badge. Tags 0 to 9 are the wire contract; changing a tag
    /// number or a field's type breaks exchange with the peer.
    /// </summary>
    public sealed class CornerMark : JceStruct
    {
        private int _iPos = 0;
        private string _sIcon = "";
        private string _sText = "";
        private string _sWebCSSClass = "";
        private string _sAction = "";
        private string _sTextColor = "";
        private string _iBackImage = "";
        private int _iType = 0;
        private int _iId = 0;

        public int iPos { get => _iPos; set => _iPos = value; }
        public string sIcon { get => _sIcon; set => _sIcon = value; }
        public string sText { get => _sText; set => _sText = value; }
        public string sWebCSSClass { get => _sWebCSSClass; set => _sWebCSSClass = value; }
        public string sAction { get => _sAction; set => _sAction = value; }
        public string sTextColor { get => _sTextColor; set => _sTextColor = value; }
        public string iBackImage { get => _iBackImage; set => _iBackImage = value; }
        public int iType { get => _iType; set => _iType = value; }
        public int iId { get => _iId; set => _iId = value; }
        /// <summary>
        /// No initialiser, so this stays null until set or read. A read leaves it null when tag 9
        /// is absent, since the current value is passed as the default.
        /// </summary>
        public Dictionary<string, string> mpExtInfo { get; set; }

        /// <summary>
        /// Tags are written in ascending order. Strings are written with the flag set to true, and
        /// ints with the two-argument overload.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iPos, 0);
            _os.Write(this.sIcon, 1, true);
            _os.Write(this.sText, 2, true);
            _os.Write(this.sWebCSSClass, 3, true);
            _os.Write(this.sAction, 4, true);
            _os.Write(this.sTextColor, 5, true);
            _os.Write(this.iBackImage, 6, true);
            _os.Write(this.iType, 7);
            _os.Write(this.iId, 8);
            _os.Write((IDictionary)this.mpExtInfo, 9);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is optional on read. A missing tag keeps the value already held, so
            // defaults or earlier data survive a partial message.
            this.iPos = _is.Read(this.iPos, 0, false);
            this.sIcon = _is.Read(this.sIcon, 1, false);
            this.sText = _is.Read(this.sText, 2, false);
            this.sWebCSSClass = _is.Read(this.sWebCSSClass, 3, false);
            this.sAction = _is.Read(this.sAction, 4, false);
            this.sTextColor = _is.Read(this.sTextColor, 5, false);
            this.iBackImage = _is.Read(this.iBackImage, 6, false);
            this.iType = _is.Read(this.iType, 7, false);
            this.iId = _is.Read(this.iId, 8, false);
            // The cast assumes the stream produces a string-to-string dictionary for tag 9.
            this.mpExtInfo = (Dictionary<string, string>)_is.Read(this.mpExtInfo, 9, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.iPos, "iPos");
            _ceDisplayer.Display(this.sIcon, "sIcon");
            _ceDisplayer.Display(this.sText, "sText");
            _ceDisplayer.Display(this.sWebCSSClass, "sWebCSSClass");
            _ceDisplayer.Display(this.sAction, "sAction");
            _ceDisplayer.Display(this.sTextColor, "sTextColor");
            _ceDisplayer.Display(this.iBackImage, "iBackImage");
            _ceDisplayer.Display(this.iType, "iType");
            _ceDisplayer.Display(this.iId, "iId");
            _ceDisplayer.Display<string, string>(this.mpExtInfo, "mpExtInfo");
        }
    }
}

using System.Text;
using Wup.Jce;

namespace ZENTERIX{
    /// <summary>
    /// Chat text styling carried as tags 0 to 5. The tag numbers, not the property order, bind each
    /// value to the peer's schema, so renumbering one breaks decoding on the other side.
    /// </summary>
    public sealed class ContentFormat : Wup.Jce.JceStruct
    {
        public ContentFormat()
        {
        }

        /// <summary>
        /// Starts at -1. A message without tag 0 keeps it, because ReadFrom passes the current
        /// value as the fallback.
        /// </summary>
        int _iFontColor = -1;
        public int iFontColor
        {
            get { return _iFontColor; }
            set { _iFontColor = value; }
        }
        int _iFontSize = 4;
        public int iFontSize
        {
            get { return _iFontSize; }
            set { _iFontSize = value; }
        }
        int _iPopupStyle = 0;
        public int iPopupStyle
        {
            get { return _iPopupStyle; }
            set { _iPopupStyle = value; }
        }
        int _iNickNameFontColor = -1;
        public int iNickNameFontColor
        {
            get { return _iNickNameFontColor; }
            set { _iNickNameFontColor = value; }
        }
        int _iDarkFontColor = -1;
        public int iDarkFontColor
        {
            get { return _iDarkFontColor; }
            set { _iDarkFontColor = value; }
        }
        int _iDarkNickNameFontColor = -1;
        public int iDarkNickNameFontColor
        {
            get { return _iDarkNickNameFontColor; }
            set { _iDarkNickNameFontColor = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iFontColor,0);
            _os.Write(this.iFontSize,1);
            _os.Write(this.iPopupStyle,2);
            _os.Write(this.iNickNameFontColor,3);
            _os.Write(this.iDarkFontColor,4);
            _os.Write(this.iDarkNickNameFontColor,5);
        }

        /// <summary>
        /// Every tag is optional here. An absent one leaves the field at its initial value; for
        /// example, iFontSize stays 4.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iFontColor= _is.Read(this.iFontColor,0,false);
            this.iFontSize= _is.Read(this.iFontSize,1,false);
            this.iPopupStyle= _is.Read(this.iPopupStyle,2,false);
            this.iNickNameFontColor= _is.Read(this.iNickNameFontColor,3,false);
            this.iDarkFontColor= _is.Read(this.iDarkFontColor,4,false);
            this.iDarkNickNameFontColor= _is.Read(this.iDarkNickNameFontColor,5,false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iFontColor, "iFontColor");
            _ds.Display(this.iFontSize, "iFontSize");
            _ds.Display(this.iPopupStyle, "iPopupStyle");
            _ds.Display(this.iNickNameFontColor, "iNickNameFontColor");
            _ds.Display(this.iDarkFontColor, "iDarkFontColor");
            _ds.Display(this.iDarkNickNameFontColor, "iDarkNickNameFontColor");
        }
    }
}

/*
 * Describes one display tag with text, a color string and a style type. The three members are
 * written under tags 0 to 2, read back under the same tags and printed by Display.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-标签
    /// </summary>
    public sealed class ACServiceListTag : Wup.Jce.JceStruct
    {
        private string _sText = "";
        /// <summary>
        /// sColor is kept as text and is never parsed here, so any string, hex or not, passes
        /// through unchanged.
        /// </summary>
        private string _sColor = "";
        /// <summary>
        /// iType defaults to 0, which is not one of the styles listed on the property, so a tag
        /// built without setting it sends 0.
        /// </summary>
        private int _iType = 0;

        /// <summary>
        /// 展示文案
        /// </summary>
        public string sText
        {
            get
            {
                return _sText;
            }
            set
            {
                _sText = value;
            }
        }

        /// <summary>
        /// 展示颜色（16进制）
        /// </summary>
        public string sColor
        {
            get
            {
                return _sColor;
            }
            set
            {
                _sColor = value;
            }
        }

        /// <summary>
        /// 展示样式：1-背景透明；2-背景渐变
        /// </summary>
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }
        /// <summary>
        /// Writes the two strings with the trailing true argument and the int without it.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sText, 0, true);
            _os.Write(this.sColor, 1, true);
            _os.Write(this.iType, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sText = _is.Read(this.sText, 0, false);
            this.sColor = _is.Read(this.sColor, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sText, "sText");
            _ds.Display(this.sColor, "sColor");
            _ds.Display(this.iType, "iType");
        }

    }
}

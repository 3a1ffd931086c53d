/*
 * Carries a text string with an int color and an int size as a Jce structure. WriteTo, ReadFrom
 * and Display all handle the fields in tag order 0, 1 and 2. The text defaults to "", and both
 * numbers default to 0.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MsgCommDecoText.
    /// </summary>
    public sealed class MsgCommDecoText : JceStruct
    {
        private string _sText = "";
        private int _iColor;
        private int _iSize;

        public string sText
        {
            get => _sText;
            set => _sText = value;
        }

        public int iColor
        {
            get => _iColor;
            set => _iColor = value;
        }

        public int iSize
        {
            get => _iSize;
            set => _iSize = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The text goes under tag 0, the color under tag 1 and the size under tag 2; ReadFrom
            // must use the same tags.
            _os.Write(sText, 0, true);
            _os.Write(iColor, 1);
            _os.Write(iSize, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sText = _is.Read(sText, 0, false);
            iColor = _is.Read(iColor, 1, false);
            iSize = _is.Read(iSize, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sText, "sText");
            _ds.Display(iColor, "iColor");
            _ds.Display(iSize, "iSize");
        }
    }
}

/*
 * Carries an int level and an icon string as a two-field Jce structure under tags 0 and 1, with
 * Display dumping both fields by name. sIcon starts as an empty string, and iLevel starts at 0.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MsgCommDecoGuardInfo.
    /// </summary>
    public sealed class MsgCommDecoGuardInfo : JceStruct
    {
        private int _iLevel;
        private string _sIcon = "";

        public int iLevel
        {
            get => _iLevel;
            set => _iLevel = value;
        }

        public string sIcon
        {
            get => _sIcon;
            set => _sIcon = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The order and tags here must match ReadFrom: the level under tag 0, then the icon
            // under tag 1.
            _os.Write(iLevel, 0);
            _os.Write(sIcon, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iLevel = _is.Read(iLevel, 0, false);
            sIcon = _is.Read(sIcon, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iLevel, "iLevel");
            _ds.Display(sIcon, "sIcon");
        }
    }
}

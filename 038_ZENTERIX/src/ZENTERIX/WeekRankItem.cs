/*
 * Holds one user's entry in a weekly ranking and converts it to and from the Jce binary format.
 * WriteTo and ReadFrom use the same tags, 0 to 8 in field order. Those tag numbers, not the
 * property names, identify fields on the wire, so renumbering or reusing one breaks decoding on
 * the other side. Display renders the same fields, by name, into a StringBuilder as readable text.
 */
using Wup;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class WeekRankItem : JceStruct
    {
        public WeekRankItem()
        {
        }

        public long lUid { get => _lUid; set => _lUid = value; }
        private long _lUid = 0;

        public string sNickName { get => _sNickName; set => _sNickName = value; }
        private string _sNickName = "";

        public int iScore { get => _iScore; set => _iScore = value; }
        private int _iScore = 0;

        public int iGuardLevel { get => _iGuardLevel; set => _iGuardLevel = value; }
        private int _iGuardLevel = 0;

        public int iNobleLevel { get => _iNobleLevel; set => _iNobleLevel = value; }
        private int _iNobleLevel = 0;

        public string sLogo { get => _sLogo; set => _sLogo = value; }
        private string _sLogo = "";

        public int iUserLevel { get => _iUserLevel; set => _iUserLevel = value; }
        private int _iUserLevel = 0;

        public int iRank { get => _iRank; set => _iRank = value; }
        private int _iRank = 0;

        /// <summary>
        /// The 64-bit score has its own tag, 8, separate from the 32-bit iScore at tag 2, and the
        /// two are read and written independently.
        /// </summary>
        public long lScore { get => _lScore; set => _lScore = value; }
        private long _lScore = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNickName, 1, true);
            _os.Write(this.iScore, 2);
            _os.Write(this.iGuardLevel, 3);
            _os.Write(this.iNobleLevel, 4);
            _os.Write(this.sLogo, 5, true);
            _os.Write(this.iUserLevel, 6);
            _os.Write(this.iRank, 7);
            _os.Write(this.lScore, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as optional with its current value as the fallback. A stream
            // lacking a tag leaves that field as it was, either the initializer value or, on a
            // reused instance, the previously held one.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            this.iScore = _is.Read(this.iScore, 2, false);
            this.iGuardLevel = _is.Read(this.iGuardLevel, 3, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 4, false);
            this.sLogo = _is.Read(this.sLogo, 5, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 6, false);
            this.iRank = _is.Read(this.iRank, 7, false);
            this.lScore = _is.Read(this.lScore, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp_os = new JceDisplayer(_os, _level);
            _disp_os.Display(this.lUid, "lUid");
            _disp_os.Display(this.sNickName, "sNickName");
            _disp_os.Display(this.iScore, "iScore");
            _disp_os.Display(this.iGuardLevel, "iGuardLevel");
            _disp_os.Display(this.iNobleLevel, "iNobleLevel");
            _disp_os.Display(this.sLogo, "sLogo");
            _disp_os.Display(this.iUserLevel, "iUserLevel");
            _disp_os.Display(this.iRank, "iRank");
            _disp_os.Display(this.lScore, "lScore");
        }
    }
}

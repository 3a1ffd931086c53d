using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Game change record. Its tags are 0 for iGameId, 1 for iCustom and 2 for sGameName.
    /// </summary>
    public sealed class GameChangeInfo : JceStruct
    {
        private int _iGameId = 0;
        private int _iCustom = 0;
        private string _sGameName = "";

        public int iGameId { get => _iGameId; set => _iGameId = value; }
        public int iCustom { get => _iCustom; set => _iCustom = value; }
        public string sGameName { get => _sGameName; set => _sGameName = value; }

        /// <summary>
        /// Renumbering these tags would break exchange with the peer.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
            _os.Write(this.iCustom, 1);
            _os.Write(this.sGameName, 2, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
            this.iCustom = _is.Read(this.iCustom, 1, false);
            this.sGameName = _is.Read(this.sGameName, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.iGameId, "iGameId");
            _ceDisplayer.Display(this.iCustom, "iCustom");
            _ceDisplayer.Display(this.sGameName, "sGameName");
        }
    }
}

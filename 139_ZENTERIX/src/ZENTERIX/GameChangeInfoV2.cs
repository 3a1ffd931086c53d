using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Carries only iGameId at tag 0, which is the same tag GameChangeInfo uses for its id.
    /// </summary>
    public sealed class GameChangeInfoV2 : JceStruct
    {
        private int _iGameId = 0;

        public int iGameId { get => _iGameId; set => _iGameId = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.iGameId, "iGameId");
        }
    }
}

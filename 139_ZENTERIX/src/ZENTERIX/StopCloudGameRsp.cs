using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Result of stopping a cloud game.
    /// </summary>
    public sealed class StopCloudGameRsp : JceStruct
    {
        private string _sMessage = "";

        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
        }
    }
}

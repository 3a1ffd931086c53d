/*
 * Defines the two-field JCE message exchanged with the Unity player over the local socket: an
 * integer event code at tag 0 and a string payload at tag 1. ReadFrom and WriteTo use the same
 * tags for both fields.
 */
using System.Text;
using Wup.Jce;

namespace SynoTec.Gift.Effect.UnityGift
{
    public sealed class PcCallInfo : JceStruct
    {
        public int evtType;
        public string param;

        public override void ReadFrom(JceInputStream _is)
        {
            this.evtType = _is.Read(this.evtType, 0, false);
            this.param = _is.Read(this.param, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.evtType, 0);
            _os.Write(this.param, 1, true);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _out = new JceDisplayer(_os, _level);
            _out.Display(this.evtType, "lUid");
            _out.Display(this.param, "param");
        }
    }
}

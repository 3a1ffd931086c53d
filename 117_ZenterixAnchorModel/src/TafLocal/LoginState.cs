/*
 * Serializable message holding one integer state at tag 0; reading treats the tag as optional and
 * keeps the current value when it is absent.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    public class LoginState : JceStruct
    {
        public int iState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = _is.Read(this.iState, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }
    }
}

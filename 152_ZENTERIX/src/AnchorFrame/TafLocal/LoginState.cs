/*
 * Carries one integer login state, written and read under tag 0, and zero until set or read.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class LoginState : JceStruct
    {

        public int iState { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iState = (int)_is.Read(this.iState, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iState, 0);
        }
    }
}

/*
 * Wraps one MidExtComm.ExtCommonResponse at JCE tag 0, with matching write, read and labeled
 * display. The property starts null until it is set or read.
 */
using System.Text;

namespace MidExtAuth
{
    public sealed class UserExtAuthorizeResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            response = ((MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(response, 0, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
        }
    }
}

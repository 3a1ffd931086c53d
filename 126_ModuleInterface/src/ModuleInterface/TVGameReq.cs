/*
 * Wraps one integer, iRet, as a Jce struct: WriteTo puts it under tag 0, ReadFrom takes it back
 * from tag 0, and Display prints it by name.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class TVGameReq : JceStruct
    {
        private int _iRet;

        public int iRet
        {
            get
            {
                return this._iRet;
            }
            set
            {
                this._iRet = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current value is passed in with tag 0 and the flag false, which marks the tag as
            // not required; the tag must stay 0 to match WriteTo.
            this.iRet = _is.Read(this.iRet, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iRet, "iRet");
        }
    }
}

/*
 * Serializes a single integer, iRet, as a JCE struct under tag 0 and reads it back from the same
 * tag. A missing tag leaves it at its current value, which is 0 on a new instance, and Display
 * prints it by name.
 */
namespace ModuleInterface
{
    public sealed class StopLiveReq : Wup.Jce.JceStruct
    {
        private int _iRet = 0;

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

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.iRet, "iRet");
        }
    }
}

/*
 * Pairs an integer result with a text message as a JCE struct, using tags 0 and 1 in both
 * directions, plus a named Display dump.
 */
namespace ModuleInterface
{
    public sealed class StartBeginLiveRsp : Wup.Jce.JceStruct
    {
        private int _iRet = 0;
        /// <summary>
        /// Starts as an empty string rather than null, so callers reading sMsg from a fresh or
        /// partially decoded instance get text they can format directly.
        /// </summary>
        private string _sMsg = "";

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

        public string sMsg
        {
            get
            {
                return this._sMsg;
            }
            set
            {
                this._sMsg = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.sMsg, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            this.sMsg = _is.Read(this.sMsg, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.iRet, "iRet").Display(this.sMsg, "sMsg");
        }
    }
}

/*
 * Packs two integers, iRet and iSourceType, into a JCE struct under tags 0 and 1 and reads them
 * back under the same tags, while Display prints both by name.
 */
namespace ModuleInterface
{
    public sealed class StartBeginLiveReq : Wup.Jce.JceStruct
    {
        private int _iRet = 0;
        private int _iSourceType = 0;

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

        public int iSourceType
        {
            get
            {
                return this._iSourceType;
            }
            set
            {
                this._iSourceType = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.iSourceType, 1);
        }

        /// <summary>
        /// Each read passes the field itself with the flag false, so a field keeps its current
        /// value, 0 on a new instance, when its tag is absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            this.iSourceType = _is.Read(this.iSourceType, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.iRet, "iRet").Display(this.iSourceType, "iSourceType");
        }
    }
}

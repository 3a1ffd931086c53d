/*
 * Carries the reply to the start request as three tagged fields: an int result under tag 0, an
 * error message under tag 1 and an OnTVPanel under tag 2. These are the same first three tags and
 * types as SettleOnTVRsp, without the remaining count under tag 3.
 */
namespace ZENTERIX
{
    public sealed class StartOnTVRsp : Wup.Jce.JceStruct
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

        private string _sErrMsg = "";

        public string sErrMsg
        {
            get
            {
                return this._sErrMsg;
            }

            set
            {
                this._sErrMsg = value;
            }
        }

        public OnTVPanel tInfo
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.sErrMsg, 1, false);
            _os.Write(this.tInfo, 2);
        }

        /// <summary>
        /// Reads tags 0 to 2 in the order WriteTo writes them, and none of them is required.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
            this.tInfo = (OnTVPanel)_is.Read(this.tInfo, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
            _ds.Display(this.sErrMsg, "sErrMsg");
            _ds.Display(this.tInfo, "tInfo");
        }
    }
}

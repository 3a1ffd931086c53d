/*
 * Describes the reply to a settle call as four tagged fields: a result code, an error message, an
 * OnTVPanel and a remaining count, tagged 0 to 3. WriteTo and ReadFrom share those tag numbers,
 * and Display prints the fields under their property names. Unlike the struct field, the message
 * starts as an empty string rather than null.
 */
namespace ZENTERIX
{
    public sealed class SettleOnTVRsp : Wup.Jce.JceStruct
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

        /// <summary>
        /// Starts empty so that a fresh reply encoded or displayed before any assignment already
        /// holds a string for tag 1.
        /// </summary>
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

        private int _iRemainingNum;

        public int iRemainingNum
        {
            get
            {
                return this._iRemainingNum;
            }

            set
            {
                this._iRemainingNum = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.sErrMsg, 1, false);
            _os.Write(this.tInfo, 2);
            _os.Write(this.iRemainingNum, 3);
        }

        /// <summary>
        /// All four tags are optional on read, and each property is replaced from the stream in tag
        /// order.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            this.sErrMsg = _is.Read(this.sErrMsg, 1, false);
            this.tInfo = (OnTVPanel)_is.Read(this.tInfo, 2, false);
            this.iRemainingNum = _is.Read(this.iRemainingNum, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
            _ds.Display(this.sErrMsg, "sErrMsg");
            _ds.Display(this.tInfo, "tInfo");
            _ds.Display(this.iRemainingNum, "iRemainingNum");
        }
    }
}

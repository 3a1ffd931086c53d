/*
 * JCE response struct with a nested ExtCommonResponse at tag 0, an int ret at tag 1 that starts at
 * 0, and a msg string at tag 2 that starts empty.
 */
namespace MidExtInspection
{
    public sealed class TextReportSDKFormExtResp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until assigned or read, unlike ret and msg, which have backing-field defaults.
        /// </summary>
        public MidExtComm.ExtCommonResponse response { get; set;}

        public int ret { get { return this._ret; } set { this._ret = value; } }
        private int _ret = (int)0;

        public string msg { get { return this._msg; } set { this._msg = value; } }
        private string _msg = "";

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.ret, 1);
            _os.Write(this.msg, 2, true);
        }

        /// <summary>
        /// Reads tags 0, 1 and 2 in WriteTo's order, replacing each property with Read's result.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false);
            this.ret = _is.Read(this.ret, 1, false);
            this.msg = _is.Read(this.msg, 2, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display(this.ret, "ret");
            _ds.Display(this.msg, "msg");
        }
    }

}

/*
 * JCE response struct with a nested ExtCommonResponse at tag 0, a jwt string at tag 1 that starts
 * empty, and an int expire at tag 2 that starts at 0.
 */
namespace MidExtAuth
{
    public sealed class GetJWTResp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Has no initializer, so response is null until assigned or read.
        /// </summary>
        public MidExtComm.ExtCommonResponse response { get; set;}

        public string jwt { get { return this._jwt; } set { this._jwt = value; } }
        private string _jwt = "";

        public int expire { get { return this._expire; } set { this._expire = value; } }
        private int _expire = (int)0;

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
            _os.Write(this.jwt, 1, true);
            _os.Write(this.expire, 2);
        }

        /// <summary>
        /// Tags 0, 1 and 2 here match WriteTo; each Read takes the current value, and its result
        /// replaces that value.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(this.response, 0, false);
            this.jwt = _is.Read(this.jwt, 1, false);
            this.expire = _is.Read(this.expire, 2, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display(this.jwt, "jwt");
            _ds.Display(this.expire, "expire");
        }
    }

}

/*
 * Wraps a shared ExtCommonResponse together with a jwt string and an integer expire value in the
 * Jce tagged format, under tags 0, 1 and 2. WriteTo and ReadFrom use the same tag for each
 * property, and Display prints all three by name.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetJWTResp : JceStruct
    {
        private ExtComm.ExtCommonResponse _response;
        private string _jwt = "";
        /// <summary>
        /// An int with no unit or base set by this code; it travels as tag 2.
        /// </summary>
        private int _expire;

        public ExtComm.ExtCommonResponse response
        {
            get { return this._response; }
            set { this._response = value; }
        }

        public string jwt
        {
            get { return this._jwt; }
            set { this._jwt = value; }
        }

        public int expire
        {
            get { return this._expire; }
            set { this._expire = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.response, 0);
            _os.Write(this.jwt, 1, false);
            _os.Write(this.expire, 2);
        }

        /// <summary>
        /// The response struct is read with its current reference as fallback, so if tag 0 is
        /// absent it stays null on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (ExtComm.ExtCommonResponse)_is.Read<ExtComm.ExtCommonResponse>(this.response, 0, false);
            this.jwt = _is.Read(this.jwt, 1, false);
            this.expire = (int)_is.Read(this.expire, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ExtComm.ExtCommonResponse>(this.response, "response");
            displayer.Display(this.jwt, "jwt");
            displayer.Display(this.expire, "expire");
        }
    }
}

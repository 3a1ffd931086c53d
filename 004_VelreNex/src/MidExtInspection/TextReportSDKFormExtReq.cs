/*
 * JCE request struct with tId at tag 0, the appId and extUuid strings at 1 and 2, a long pid at 3
 * and a content string at 4. Its first four tags match GetJWTReq's, but it carries content where
 * that struct has roomId.
 */
namespace MidExtInspection
{
    public sealed class TextReportSDKFormExtReq : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// The only field without an initializer, so it starts null while the strings start empty
        /// and pid starts at 0.
        /// </summary>
        public ZENTERIX.UserId tId { get; set;}

        public string appId { get { return this._appId; } set { this._appId = value; } }
        private string _appId = "";

        public string extUuid { get { return this._extUuid; } set { this._extUuid = value; } }
        private string _extUuid = "";

        public long pid { get { return this._pid; } set { this._pid = value; } }
        private long _pid = (long)0;

        public string content { get { return this._content; } set { this._content = value; } }
        private string _content = "";

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.appId, 1, true);
            _os.Write(this.extUuid, 2, true);
            _os.Write(this.pid, 3);
            _os.Write(this.content, 4, true);
        }

        /// <summary>
        /// Tags 0 to 4 match WriteTo; each current value goes into Read, and Read's result replaces
        /// it.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.pid = _is.Read(this.pid, 3, false);
            this.content = _is.Read(this.content, 4, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display(this.appId, "appId");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.pid, "pid");
            _ds.Display(this.content, "content");
        }
    }
}

/*
 * JCE request struct with five tagged fields: a UserId tId at tag 0, the appId and extUuid strings
 * at 1 and 2, a long pid at 3 and an int roomId at 4. The strings start empty, the numbers start
 * at 0, and tId starts null.
 */
namespace MidExtAuth
{
    public sealed class GetJWTReq : global::Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set;}

        public string appId { get { return this._appId; } set { this._appId = value; } }
        private string _appId = "";

        public string extUuid { get { return this._extUuid; } set { this._extUuid = value; } }
        private string _extUuid = "";

        public long pid { get { return this._pid; } set { this._pid = value; } }
        private long _pid = (long)0;

        public int roomId { get { return this._roomId; } set { this._roomId = value; } }
        private int _roomId = (int)0;

        /// <summary>
        /// ReadFrom uses the same numbers, 0 to 4, so any new field needs an unused tag on both
        /// sides.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.appId, 1, true);
            _os.Write(this.extUuid, 2, true);
            _os.Write(this.pid, 3);
            _os.Write(this.roomId, 4);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId, 0, false);
            this.appId = _is.Read(this.appId, 1, false);
            this.extUuid = _is.Read(this.extUuid, 2, false);
            this.pid = _is.Read(this.pid, 3, false);
            this.roomId = _is.Read(this.roomId, 4, false);
        }

        /// <summary>
        /// Display hands each field and its name to a JceDisplayer built on _os and _level.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display(this.appId, "appId");
            _ds.Display(this.extUuid, "extUuid");
            _ds.Display(this.pid, "pid");
            _ds.Display(this.roomId, "roomId");
        }
    }
}

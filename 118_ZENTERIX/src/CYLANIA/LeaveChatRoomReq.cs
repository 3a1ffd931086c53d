/*
 * Carries a request to leave a chat room: a user identifier, app id and room id under Jce tags 0,
 * 1 and 2. Unlike the join and heartbeat requests, it has no data map. WriteTo, ReadFrom and
 * Display visit the fields in tag order.
 */
namespace CYLANIA
{
    public sealed class LeaveChatRoomReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null by default; the two id strings start empty.
        /// </summary>
        public CYLANIA.BizUserId tId { get; set; }
        private string _sAppId = "";
        public string sAppId
        {
            get
            {
                return this._sAppId;
            }
            set
            {
                this._sAppId = value;
            }
        }
        private string _sRoomId = "";
        public string sRoomId
        {
            get
            {
                return this._sRoomId;
            }
            set
            {
                this._sRoomId = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sAppId, 1, false);
            _os.Write(this.sRoomId, 2, false);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Tags 0 to 2 here must match the tags WriteTo uses for the same fields.
            this.tId = (CYLANIA.BizUserId)_is.Read<CYLANIA.BizUserId>(this.tId, 0, false);
            this.sAppId = _is.Read<string>(this.sAppId, 1, false);
            this.sRoomId = _is.Read<string>(this.sRoomId, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display<CYLANIA.BizUserId>(this.tId, "tId");
            _dis.Display(this.sAppId, "sAppId");
            _dis.Display(this.sRoomId, "sRoomId");
        }
    }
}

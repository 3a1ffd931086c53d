/*
 * Carries the caller's UserId on tag 0 and the other chat party's uid on tag 1 for the chat-header
 * request, and prints both through Display.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：获取聊天界面头部UI接口
    /// </summary>
    public sealed class ACGetIMTopHeaderReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Metadata: mandatory
        /// 用户信息
        /// </summary>
        public UserId tId
        {
            get;
            set;
        }
        
        /// <summary>
        /// Starts at 0 like any long field, and optional reads leave it at 0 when tag 1 is missing,
        /// so on a new request 0 cannot be told apart from an absent uid.
        /// </summary>
        private long _lUid;
        
        /// <summary>
        /// Property: lUid
        /// Metadata: mandatory
        /// 聊天对象，对于老板是陪玩师，对于陪玩师是老板
        /// </summary>
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = ((UserId)(_is.Read(this.tId, 0, false)));
            this.lUid = _is.Read(this.lUid, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
        }
    }
}

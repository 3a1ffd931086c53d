/*
 * Requests the order data tied to a followed user: the caller's identity goes on tag 0 and the
 * followed uid on tag 1. Both are written and read in that order and listed by Display.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：获取特别关注里的订单数据
    /// </summary>
    public sealed class ACGetFirstRelationOrderReq : Wup.Jce.JceStruct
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
        
        private long _lUid2;
        
        /// <summary>
        /// Property: lUid2
        /// Metadata: mandatory
        /// 关注的对象
        /// </summary>
        public long lUid2
        {
            get
            {
                return this._lUid2;
            }
            set
            {
                this._lUid2 = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid2, 1);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Both reads pass false as the required flag, so a message lacking either tag still
            // decodes and that field keeps its current value; tId stays null on a fresh request.
            this.tId = ((UserId)(_is.Read(this.tId, 0, false)));
            this.lUid2 = _is.Read(this.lUid2, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid2, "lUid2");
        }
    }
}

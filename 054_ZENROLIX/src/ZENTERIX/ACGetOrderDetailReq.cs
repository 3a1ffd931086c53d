/*
 * Requests one order by id: the caller's UserId goes on tag 0 and the order id string on tag 1.
 * Both are written, read and displayed in that order.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：通过订单id获取订单数据
    /// </summary>
    public sealed class ACGetOrderDetailReq : Wup.Jce.JceStruct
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
        /// Starts as an empty string rather than null, so writing a fresh request emits a string on
        /// tag 1.
        /// </summary>
        private string _sId = "";
        
        /// <summary>
        /// Property: sId
        /// Metadata: mandatory
        /// 订单id，不传后台会从ext中取
        /// </summary>
        public string sId
        {
            get
            {
                return this._sId;
            }
            set
            {
                this._sId = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sId, 1, false);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The UserId is cast back from Read. If tag 0 is missing, tId keeps its current value,
            // which is null on a new request.
            this.tId = ((UserId)(_is.Read(this.tId, 0, false)));
            this.sId = _is.Read(this.sId, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.sId, "sId");
        }
    }
}

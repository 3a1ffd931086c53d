/*
 * Asks for a page of orders filtered by an order-type code, starting from a time cursor. The
 * caller's UserId, the type and the cursor travel on Jce tags 0, 1 and 2 in that order. lBgnTime
 * pairs with ACGetOrderListRsp.lNextGetTime: the first request sends 0, and each later one sends
 * the value the previous response returned.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：根据订单状态和订单生成时间获取订单列表
    /// </summary>
    public sealed class ACGetOrderListReq : Wup.Jce.JceStruct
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
        /// Not checked against the listed codes 1 to 5. If the caller never sets it, 0, the int
        /// default, is sent as is.
        /// </summary>
        private int _iOrderType;
        
        /// <summary>
        /// Property: iOrderType
        /// Metadata: mandatory
        /// 1:当前正在进行的服务
        /// 2:游戏中的订单
        /// 3:服务结束的订单
        /// 4:退款单
        /// 5:被取消的订单
        /// </summary>
        public int iOrderType
        {
            get
            {
                return this._iOrderType;
            }
            set
            {
                this._iOrderType = value;
            }
        }
        
        private long _lBgnTime;
        
        /// <summary>
        /// Property: lBgnTime
        /// Metadata: mandatory
        /// 获取区间时间起始，获取当前区间时间后的订单记录，不包括当前时刻,0表示获取当前时刻最近日的记录(用于建群进行中的订单使用0表示开始进行拉取列表请求)
        /// </summary>
        public long lBgnTime
        {
            get
            {
                return this._lBgnTime;
            }
            set
            {
                this._lBgnTime = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iOrderType, 1);
            // The cursor goes out as a long on tag 2; this class neither validates it nor fixes
            // its units.
            _os.Write(this.lBgnTime, 2);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = ((UserId)(_is.Read(this.tId, 0, false)));
            this.iOrderType = _is.Read(this.iOrderType, 1, false);
            this.lBgnTime = _is.Read(this.lBgnTime, 2, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.iOrderType, "iOrderType");
            _ds.Display(this.lBgnTime, "lBgnTime");
        }
    }
}

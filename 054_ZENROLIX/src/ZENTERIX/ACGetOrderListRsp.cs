/*
 * Returns one page of orders plus a cursor and a more-data flag, on Jce tags 0, 1 and 2. A caller
 * pages by sending lNextGetTime back as the next request's lBgnTime, and it stops once bHasMore
 * comes back false.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：根据订单状态和订单生成时间获取订单列表
    /// </summary>
    public sealed class ACGetOrderListRsp : Wup.Jce.JceStruct
    {
        
        /// <summary>
        /// Metadata: mandatory
        /// 返回订单列表
        /// </summary>
        public List<ACOrderInfo> tOrderList
        {
            get;
            set;
        }
        
        /// <summary>
        /// Set to 0 explicitly, which equals the long default and is the cursor value paging starts
        /// from.
        /// </summary>
        private long _lNextGetTime = 0;
        
        /// <summary>
        /// Property: lNextGetTime
        /// Metadata: mandatory
        /// 下一次订拉取时间来源, 由0开始拉取,后面数据都由这个时间返回
        /// </summary>
        public long lNextGetTime
        {
            get
            {
                return this._lNextGetTime;
            }
            set
            {
                this._lNextGetTime = value;
            }
        }
        
        /// <summary>
        /// Defaults to true, so a response decoded from a message without tag 2 reports that more
        /// orders exist. A paging loop that relies on it keeps requesting until a sender writes
        /// false.
        /// </summary>
        private bool _bHasMore = true;
        
        /// <summary>
        /// Property: bHasMore
        /// Metadata: 
        /// 是否有后续订单
        /// </summary>
        public bool bHasMore
        {
            get
            {
                return this._bHasMore;
            }
            set
            {
                this._bHasMore = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tOrderList, 0);
            _os.Write(this.lNextGetTime, 1);
            _os.Write(this.bHasMore, 2);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // tOrderList stays null when tag 0 is absent on a fresh response, so consumers cannot
            // assume a list is present.
            this.tOrderList = ((System.Collections.Generic.List<ACOrderInfo>)(_is.Read(this.tOrderList, 0, false)));
            this.lNextGetTime = _is.Read(this.lNextGetTime, 1, false);
            this.bHasMore = _is.Read(this.bHasMore, 2, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tOrderList, "tOrderList");
            _ds.Display(this.lNextGetTime, "lNextGetTime");
            _ds.Display(this.bHasMore, "bHasMore");
        }
    }
}

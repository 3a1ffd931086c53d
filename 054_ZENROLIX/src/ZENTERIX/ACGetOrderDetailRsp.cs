/*
 * Wraps a single ACOrderInfo as the reply to an order-detail request, written and read on Jce tag
 * 0 and listed by Display.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：通过订单id获取订单数据返回
    /// </summary>
    public sealed class ACGetOrderDetailRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Metadata: mandatory
        /// 订单信息
        /// </summary>
        public ACOrderInfo tOrder
        {
            get;
            set;
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tOrder, 0);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // A reply without tag 0 leaves tOrder at its current value, which is null for a newly
            // built response.
            this.tOrder = ((ACOrderInfo)(_is.Read(this.tOrder, 0, false)));
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tOrder, "tOrder");
        }
    }
}

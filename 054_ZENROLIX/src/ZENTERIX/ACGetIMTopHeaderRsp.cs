/*
 * A response for the chat header, bundling the last started order, a list of orders, skill
 * descriptions and a map of available discounts keyed by int. The four fields go out and come back
 * on Jce tags 0 to 3 in declaration order. ACDiscountAvailableList is taken from the assembly
 * bound to the extern alias order through a using alias, so this file compiles only when that
 * alias is given to the compiler.
 */
extern alias order;
using System.Collections.Generic;

using ACDiscountAvailableList = order::ZENTERIX.ACDiscountAvailableList;
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：获取聊天界面头部UI接口
    /// </summary>
    public sealed class ACGetIMTopHeaderRsp : Wup.Jce.JceStruct
    {
        
        /// <summary>
        /// Metadata: mandatory
        /// 和该用户之间最后开始的订单
        /// </summary>
        public ACOrderInfo tOrder
        {
            get;
            set;
        }
        
        /// <summary>
        /// Metadata: mandatory
        /// 订单状态信息列表，需要除去取消&amp;已退款订单
        /// </summary>
        public List<ACOrderInfo> vOrderList
        {
            // A list of full ACOrderInfo structs on tag 1, kept apart from the single tOrder on
            // tag 0. Nothing here checks that tOrder also appears in the list.
            get;
            set;
        }
        
        /// <summary>
        /// Metadata: mandatory
        /// 下单技能描述
        /// </summary>
        public List<AccompanyMasterSkillDetail> vSkill
        {
            get;
            set;
        }
        
        /// <summary>
        /// Metadata: mandatory
        /// 优惠券信息
        /// </summary>
        public Dictionary<int, ACDiscountAvailableList> mDiscount
        {
            // The int key has no meaning defined in this class, so producer and consumer must
            // agree on it. The map is null until assigned or read.
            get;
            set;
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tOrder, 0);
            _os.Write(this.vOrderList, 1);
            _os.Write(this.vSkill, 2);
            _os.Write(this.mDiscount, 3);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tOrder = ((ACOrderInfo)(_is.Read(this.tOrder, 0, false)));
            this.vOrderList = ((System.Collections.Generic.List<ACOrderInfo>)(_is.Read(this.vOrderList, 1, false)));
            this.vSkill = ((System.Collections.Generic.List<AccompanyMasterSkillDetail>)(_is.Read(this.vSkill, 2, false)));
            this.mDiscount = ((System.Collections.Generic.Dictionary<int, ACDiscountAvailableList>)(_is.Read(this.mDiscount, 3, false)));
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tOrder, "tOrder");
            _ds.Display(this.vOrderList, "vOrderList");
            _ds.Display(this.vSkill, "vSkill");
            _ds.Display(this.mDiscount, "mDiscount");
        }
    }
}

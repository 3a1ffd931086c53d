/*
 * A response carrying one order and the skill details for it, serialized as Jce tags 0 and 1. Each
 * AccompanyMasterSkillDetail in the list encodes its own nested profiles inside tag 1.
 */
using System.Collections.Generic;

namespace ZENTERIX
{
    
    
    /// <summary>
    /// 消息：获取特别关注里的订单数据返回
    /// </summary>
    public sealed class ACGetFirstRelationOrderRsp : Wup.Jce.JceStruct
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
        
        /// <summary>
        /// Metadata: mandatory
        /// 订单里的技能信息
        /// </summary>
        public List<AccompanyMasterSkillDetail> vSkill
        {
            // vSkill is null until assigned or read, so code that appends skills must create the
            // list first.
            get;
            set;
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tOrder, 0);
            _os.Write(this.vSkill, 1);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tOrder = ((ACOrderInfo)(_is.Read(this.tOrder, 0, false)));
            // The list is cast back after Read, and its element type must match what the sender
            // wrote under tag 1.
            this.vSkill = ((System.Collections.Generic.List<AccompanyMasterSkillDetail>)(_is.Read(this.vSkill, 1, false)));
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tOrder, "tOrder");
            _ds.Display(this.vSkill, "vSkill");
        }
    }
}

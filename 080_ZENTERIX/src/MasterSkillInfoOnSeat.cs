/*
 * Groups five members into one Jce struct under tags 0 to 4: a long uid, an int position, a
 * UserBase, a list of AccompanyMasterSkillDetail and a map from int to ACDiscountAvailableList.
 * GetMasterSkillInfoOnSeatRsp holds these records as the values of its mpPos2Info map. That map's
 * int keys are separate from the iPos member here, and neither class checks that a key equals the
 * record's iPos.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MasterSkillInfoOnSeat.
    /// </summary>
    public sealed class MasterSkillInfoOnSeat : JceStruct
    {
        public MasterSkillInfoOnSeat()
        {
        }

        private long _lUid;
        /// <summary>
        /// Gets or sets member lUid.
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        /// <summary>
        /// iPos is a plain int. This class does not check it against any range or against the key
        /// under which the record is stored.
        /// </summary>
        private int _iPos;
        /// <summary>
        /// Gets or sets member iPos.
        /// </summary>
        public int iPos
        {
            get
            {
                return _iPos;
            }
            set
            {
                _iPos = value;
            }
        }
        /// <summary>
        /// Gets or sets member tUserBase.
        /// </summary>
        public ZENTERIX.UserBase tUserBase
        {
            // tUserBase, vSkill and mpId2Discount are auto-properties without initializers, so all
            // three are null on a new instance.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets member vSkill.
        /// </summary>
        public List<ZENTERIX.AccompanyMasterSkillDetail> vSkill
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets member mpId2Discount.
        /// </summary>
        public Dictionary<int, ZENTERIX.ACDiscountAvailableList> mpId2Discount
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iPos, 1);
            // The three casts choose the Write overloads: JceStruct for tUserBase, object for the
            // list and IDictionary for the map.
            _os.Write((JceStruct)this.tUserBase, 2);
            _os.Write((object)this.vSkill, 3);
            _os.Write((System.Collections.IDictionary)this.mpId2Discount, 4);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iPos = _is.Read(this.iPos, 1, false);
            // Each reference-typed member is read through the generic Read with its concrete type
            // and its current value. The result is cast back before assignment.
            this.tUserBase = (ZENTERIX.UserBase)_is.Read<ZENTERIX.UserBase>(this.tUserBase, 2, false);
            this.vSkill = (List<ZENTERIX.AccompanyMasterSkillDetail>)_is.Read<List<ZENTERIX.AccompanyMasterSkillDetail>>(this.vSkill, 3, false);
            this.mpId2Discount = (Dictionary<int, ZENTERIX.ACDiscountAvailableList>)_is.Read<Dictionary<int, ZENTERIX.ACDiscountAvailableList>>(this.mpId2Discount, 4, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lUid, "lUid");
            _jd.Display(iPos, "iPos");
            _jd.Display<ZENTERIX.UserBase>(tUserBase, "tUserBase");
            _jd.Display<ZENTERIX.AccompanyMasterSkillDetail>(vSkill, "vSkill");
            _jd.Display<int, ZENTERIX.ACDiscountAvailableList>(mpId2Discount, "mpId2Discount");
        }
    }
    // MasterSkillInfoOnSeat
}

/*
 * Holds a list of BadgeInfo records, three scalar fields and a list of longs, and converts them to
 * and from Jce under tags 0 to 4. The list element type is BadgeInfo, so each element uses the
 * 31-tag layout that BadgeInfo defines. Display prints all five fields in tag order.
 */
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;
    using System.Collections.Generic;

    public sealed class BadgeInfoListRsp : JceStruct
    {
        /// <summary>
        /// Tag 0. Like vAutoDeductUpgradeBadgeId at tag 4, this list has no initializer and is null
        /// on a new instance.
        /// </summary>
        public List<BadgeInfo> vBadgeInfo { get; set; }
        private long _lUsingBadgeId;
        public long lUsingBadgeId
        {
            get
            {
                return this._lUsingBadgeId;
            }
            set
            {
                this._lUsingBadgeId = value;
            }
        }
        private long _lUid;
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
        private int _iUsingBadgeType;
        public int iUsingBadgeType
        {
            get
            {
                return this._iUsingBadgeType;
            }
            set
            {
                this._iUsingBadgeType = value;
            }
        }
        public List<long> vAutoDeductUpgradeBadgeId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object selects Write's object overload for both lists, here at tag 0 and
            // again at tag 4.
            _os.Write((object)this.vBadgeInfo, 0);
            _os.Write(this.lUsingBadgeId, 1);
            _os.Write(this.lUid, 2);
            _os.Write(this.iUsingBadgeType, 3);
            _os.Write((object)this.vAutoDeductUpgradeBadgeId, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Lists come back through the generic Read<T>, which is given the current list, and
            // the result is cast to the list type. Tag 4 reads a List<long> the same way. Neither
            // is marked required.
            this.vBadgeInfo = (List<BadgeInfo>)_is.Read<List<BadgeInfo>>(this.vBadgeInfo, 0, false);
            this.lUsingBadgeId = _is.Read(this.lUsingBadgeId, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
            this.iUsingBadgeType = _is.Read(this.iUsingBadgeType, 3, false);
            this.vAutoDeductUpgradeBadgeId = (List<long>)_is.Read<List<long>>(this.vAutoDeductUpgradeBadgeId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The type argument of Display<T> here is the element type, BadgeInfo and long below,
            // not the list type.
            _ds.Display<BadgeInfo>(this.vBadgeInfo, "vBadgeInfo");
            _ds.Display(this.lUsingBadgeId, "lUsingBadgeId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iUsingBadgeType, "iUsingBadgeType");
            _ds.Display<long>(this.vAutoDeductUpgradeBadgeId, "vAutoDeductUpgradeBadgeId");
        }
    }
}

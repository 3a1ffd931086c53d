/*
 * Describes one badge item as a Jce struct of six scalar fields and four nested structs under tags
 * 0 to 9. WriteTo and ReadFrom must agree on every tag. Display prints the fields in tag order
 * rather than in declaration order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Reply describing one badge item. Tags run 0 to 9; tag 8 is the discount to join the fans
    /// group (tObtainItem), which the chat's fans badge reads.
    /// </summary>
    public sealed class BadgeItemRsp : JceStruct
    {
        private int _iItemType = 0;
        public int iItemType
        {
            get => _iItemType;
            set
            {
                _iItemType = value;
            }
        }

        private int _iItemCount = 0;
        public int iItemCount
        {
            get => _iItemCount;
            set
            {
                _iItemCount = value;
            }
        }

        private long _lPid = 0L;
        public long lPid
        {
            get => _lPid;
            set
            {
                _lPid = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so the name is never null on a fresh
        /// instance.
        /// </summary>
        private string _sBadgeName = "";
        public string sBadgeName
        {
            get => _sBadgeName;
            set
            {
                _sBadgeName = value;
            }
        }

        private int _iBadgeType = 0;
        public int iBadgeType
        {
            get => _iBadgeType;
            set
            {
                _iBadgeType = value;
            }
        }

        private long _lBadgeId = 0L;
        public long lBadgeId
        {
            get => _lBadgeId;
            set
            {
                _lBadgeId = value;
            }
        }

        /// <summary>
        /// None of the four nested structs has an initializer, so each stays null until it is
        /// assigned or read from the stream.
        /// </summary>
        public FaithBadgeItem tFaithItem { get; set; }

        public SuperFansConfig tSuperFansConfig { get; set; }

        /// <summary>
        /// Declared before tObtainItem but serialized after it: tObtainItem uses tag 8 and
        /// tExternal uses tag 9. Readers of the encoded data rely on the tag, not on the
        /// declaration order.
        /// </summary>
        public CustomBadgeDynamicExternal tExternal { get; set; }

        public ObtainBadgeItemInfo tObtainItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iItemType, 0);
            _os.Write(this.iItemCount, 1);
            _os.Write(this.lPid, 2);
            // Only the string write passes an extra true argument; every other write passes just
            // the value and its tag.
            _os.Write(this.sBadgeName, 3, true);
            _os.Write(this.iBadgeType, 4);
            _os.Write(this.lBadgeId, 5);
            _os.Write(this.tFaithItem, 6);
            _os.Write(this.tSuperFansConfig, 7);
            _os.Write(this.tObtainItem, 8);
            _os.Write(this.tExternal, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iItemType = _is.Read(this.iItemType, 0, false);
            this.iItemCount = _is.Read(this.iItemCount, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 3, false);
            this.iBadgeType = _is.Read(this.iBadgeType, 4, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 5, false);
            // Nested structs are read by handing in the current instance and casting the returned
            // object back to the field's type.
            this.tFaithItem = (FaithBadgeItem)_is.Read(this.tFaithItem, 6, false);
            this.tSuperFansConfig = (SuperFansConfig)_is.Read(this.tSuperFansConfig, 7, false);
            // Read in tag order, 8 before 9, matching WriteTo, even though the properties are
            // declared in the other order.
            this.tObtainItem = (ObtainBadgeItemInfo)_is.Read(this.tObtainItem, 8, false);
            this.tExternal = (CustomBadgeDynamicExternal)_is.Read(this.tExternal, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(this.iItemType, "iItemType");
            jd.Display(this.iItemCount, "iItemCount");
            jd.Display(this.lPid, "lPid");
            jd.Display(this.sBadgeName, "sBadgeName");
            jd.Display(this.iBadgeType, "iBadgeType");
            jd.Display(this.lBadgeId, "lBadgeId");
            jd.Display(this.tFaithItem, "tFaithItem");
            jd.Display(this.tSuperFansConfig, "tSuperFansConfig");
            jd.Display(this.tObtainItem, "tObtainItem");
            jd.Display(this.tExternal, "tExternal");
        }
    }
}

/*
 * Carries a rank panel reply serialized with Jce: a list of SuperFansRankItem entries at tag 0,
 * scalar counters, two nested structs and badge fields. WriteTo writes tags 0 to 10, and ReadFrom
 * reads them back with casts for the list and struct tags. Display prints each field by name in
 * the same order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 超粉爱心周榜应答
    /// </summary>
    public sealed class SuperFansRankPanelRsp : JceStruct
    {
        private long _lPid = 0;
        private int _iStart = 0;
        private int _iCount = 0;
        private int _iSFItemType = 0;
        private int _iNum = 0;
        private string _sBadgeName = "";
        private long _lBadgeId = 0;
        private int _iPlusNum = 0;

        /// <summary>
        /// The list and the two struct properties are auto-properties with no initializer, so they
        /// start as null. The scalar fields, by contrast, start at zero or empty.
        /// </summary>
        public List<SuperFansRankItem> vSuperFansRankItem { get; set; }
        public long lPid { get => _lPid; set => _lPid = value; }
        public int iStart { get => _iStart; set => _iStart = value; }
        public int iCount { get => _iCount; set => _iCount = value; }
        public int iSFItemType { get => _iSFItemType; set => _iSFItemType = value; }
        public int iNum { get => _iNum; set => _iNum = value; }
        public UserSuperFansRankInfo tUserInfo { get; set; }
        public string sBadgeName { get => _sBadgeName; set => _sBadgeName = value; }
        public long lBadgeId { get => _lBadgeId; set => _lBadgeId = value; }
        public CustomBadgeDynamicExternal tBadgeExternal { get; set; }
        public int iPlusNum { get => _iPlusNum; set => _iPlusNum = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object sends the list to the general write overload, since
            // List<SuperFansRankItem> is not a JceStruct.
            _os.Write((object)vSuperFansRankItem, 0);
            _os.Write(lPid, 1);
            _os.Write(iStart, 2);
            _os.Write(iCount, 3);
            _os.Write(iSFItemType, 4);
            _os.Write(iNum, 5);
            // Nested structs go under tags 6 and 9 through the JceStruct overload. The tags
            // between them hold the badge name and the badge id.
            _os.Write((JceStruct)tUserInfo, 6);
            _os.Write(sBadgeName, 7, true);
            _os.Write(lBadgeId, 8);
            _os.Write((JceStruct)tBadgeExternal, 9);
            _os.Write(iPlusNum, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list is passed to Read, and the returned object is cast back to
            // List<SuperFansRankItem>. Tag 0 must hold a list for that cast to succeed.
            this.vSuperFansRankItem = (List<SuperFansRankItem>)_is.Read(this.vSuperFansRankItem, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iStart = _is.Read(this.iStart, 2, false);
            this.iCount = _is.Read(this.iCount, 3, false);
            this.iSFItemType = _is.Read(this.iSFItemType, 4, false);
            this.iNum = _is.Read(this.iNum, 5, false);
            this.tUserInfo = (UserSuperFansRankInfo)_is.Read(this.tUserInfo, 6, false);
            this.sBadgeName = _is.Read(this.sBadgeName, 7, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 8, false);
            this.tBadgeExternal = (CustomBadgeDynamicExternal)_is.Read(this.tBadgeExternal, 9, false);
            this.iPlusNum = _is.Read(this.iPlusNum, 10, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vSuperFansRankItem, "vSuperFansRankItem");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iStart, "iStart");
            _ds.Display(this.iCount, "iCount");
            _ds.Display(this.iSFItemType, "iSFItemType");
            _ds.Display(this.iNum, "iNum");
            _ds.Display(this.tUserInfo, "tUserInfo");
            _ds.Display(this.sBadgeName, "sBadgeName");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.tBadgeExternal, "tBadgeExternal");
            _ds.Display(this.iPlusNum, "iPlusNum");
        }
    }
}

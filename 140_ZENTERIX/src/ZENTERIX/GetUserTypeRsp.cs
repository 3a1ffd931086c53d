/*
 * Response for a user-type query, carried as a JCE struct. It holds the user and presenter uids, a
 * type code, a nested IsMutedRsp, a guild manager type, a decoration URL, a permission value and
 * an AuditorRoleControlInfo struct. Tag numbers are 0, 1 and then 3 to 8. Tag 2 is never written
 * or read, and both WriteTo and ReadFrom skip it in the same way.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserTypeRsp : JceStruct
    {
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        private long _lPresenterUid;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        /// <summary>
        /// iType is stored at tag 3 rather than 2, so the tag number cannot be inferred from
        /// declaration order.
        /// </summary>
        private int _iType;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        /// <summary>
        /// tIsMutedRsp and tRoleStatuInfo are null until set, because default! does not construct
        /// them.
        /// </summary>
        public IsMutedRsp tIsMutedRsp { get; set; } = default!;
        private int _iGHManagerType;
        /// <summary>
        /// 公会等级1公会长 2副会长 3财务
        /// </summary>
        public int iGHManagerType
        {
            get { return _iGHManagerType; }
            set { _iGHManagerType = value; }
        }
        private string _sManagerDecorationUrl = "";
        /// <summary>
        /// 关系装扮资源URL
        /// </summary>
        public string sManagerDecorationUrl
        {
            get { return _sManagerDecorationUrl; }
            set { _sManagerDecorationUrl = value; }
        }
        /// <summary>
        /// lPermission is a 64-bit value copied through unchanged, and this class does not
        /// interpret its bits.
        /// </summary>
        private long _lPermission;
        /// <summary>
        /// 用户权限
        /// </summary>
        public long lPermission
        {
            get { return _lPermission; }
            set { _lPermission = value; }
        }
        public AuditorRoleControlInfo tRoleStatuInfo { get; set; } = default!;
        /// <summary>
        /// Tag 2 is unused in this map, and a field added there would need the other side of the
        /// protocol to agree.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(iType, 3);
            _os.Write(tIsMutedRsp, 4);
            _os.Write(iGHManagerType, 5);
            _os.Write(sManagerDecorationUrl, 6, true);
            _os.Write(lPermission, 7);
            _os.Write(tRoleStatuInfo, 8);
        }
        /// <summary>
        /// ReadFrom must use the same numbers as WriteTo, including the jump from tag 1 to tag 3.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            iType = _is.Read(iType, 3, false);
            // Nested reads are cast back from a base type to IsMutedRsp here and to
            // AuditorRoleControlInfo at tag 8.
            tIsMutedRsp = (IsMutedRsp)_is.Read(tIsMutedRsp, 4, false);
            iGHManagerType = _is.Read(iGHManagerType, 5, false);
            sManagerDecorationUrl = _is.Read(sManagerDecorationUrl, 6, false);
            lPermission = _is.Read(lPermission, 7, false);
            tRoleStatuInfo = (AuditorRoleControlInfo)_is.Read(tRoleStatuInfo, 8, false);
        }
        /// <summary>
        /// Display shows the fields in tag order with property names as labels, and tag numbers do
        /// not appear.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(iType, "iType");
            _ds.Display(tIsMutedRsp, "tIsMutedRsp");
            _ds.Display(iGHManagerType, "iGHManagerType");
            _ds.Display(sManagerDecorationUrl, "sManagerDecorationUrl");
            _ds.Display(lPermission, "lPermission");
            _ds.Display(tRoleStatuInfo, "tRoleStatuInfo");
        }
    }
}

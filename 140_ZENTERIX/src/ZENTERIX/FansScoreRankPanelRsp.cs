/*
 * Carries a fan score ranking panel on tags 0 to 7: a list of FansScoreUpItem entries, a badge
 * name, two long ids, a badge type, a long total, a UserFansScoreRankInfo struct and a
 * CustomBadgeDynamicExternal struct. The extern alias im and the using alias bind FansScoreUpItem
 * to the type of that name in the assembly referenced as im, not to a type in this assembly's
 * ZENTERIX namespace. Write, read and display share one order. The list and both structs start
 * null, while the string starts empty.
 */
extern alias im;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    using FansScoreUpItem = im::ZENTERIX.FansScoreUpItem;
    /// <summary>
    ///  粉丝加分排行榜
    /// </summary>
    public sealed class FansScoreRankPanelRsp : JceStruct
    {
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public System.Collections.Generic.List<FansScoreUpItem> vItem { get; set; }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                _sBadgeName = value;
            }
        }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        long _lPid;
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        long _lBadgeId;
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public long lBadgeId
        {
            get
            {
                return _lBadgeId;
            }
            set
            {
                _lBadgeId = value;
            }
        }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        int _iBadgeType;
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public int iBadgeType
        {
            get
            {
                return _iBadgeType;
            }
            set
            {
                _iBadgeType = value;
            }
        }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        long _lTotalFansNum;
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public long lTotalFansNum
        {
            // Held as a long, while iBadgeType is an int. It travels at tag 5.
            get
            {
                return _lTotalFansNum;
            }
            set
            {
                _lTotalFansNum = value;
            }
        }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public UserFansScoreRankInfo tUserInfo { get; set; }
        /// <summary>
        ///  粉丝加分排行榜
        /// </summary>
        public CustomBadgeDynamicExternal tBadgeExternal { get; set; }
        /// <summary>
        /// The list at tag 0 goes through the object overload. The two nested structs at tags 6 and
        /// 7 go through the JceStruct overload.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vItem, 0);
            _os.Write(sBadgeName, 1, true);
            _os.Write(lPid, 2);
            _os.Write(lBadgeId, 3);
            _os.Write(iBadgeType, 4);
            _os.Write(lTotalFansNum, 5);
            _os.Write((JceStruct)tUserInfo, 6);
            _os.Write((JceStruct)tBadgeExternal, 7);
        }
        /// <summary>
        /// Each read gets the current value as its fallback. An input lacking tag 0 therefore
        /// leaves vItem null on a fresh instance, not an empty list.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The result is cast back to a list of the aliased FansScoreUpItem type. The cast
            // succeeds only if the runtime list has exactly that element type.
            this.vItem = (List<FansScoreUpItem>)_is.Read(this.vItem, 0, false);
            sBadgeName = _is.Read(sBadgeName, 1, false);
            lPid = _is.Read(lPid, 2, false);
            lBadgeId = _is.Read(lBadgeId, 3, false);
            iBadgeType = _is.Read(iBadgeType, 4, false);
            lTotalFansNum = _is.Read(lTotalFansNum, 5, false);
            // Both nested structs are read into their current values and cast back to their
            // declared types, at tags 6 and 7.
            tUserInfo = (UserFansScoreRankInfo)_is.Read(tUserInfo, 6, false);
            tBadgeExternal = (CustomBadgeDynamicExternal)_is.Read(tBadgeExternal, 7, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(vItem, "vItem");
            _jd.Display(sBadgeName, "sBadgeName");
            _jd.Display(lPid, "lPid");
            _jd.Display(lBadgeId, "lBadgeId");
            _jd.Display(iBadgeType, "iBadgeType");
            _jd.Display(lTotalFansNum, "lTotalFansNum");
            _jd.Display(tUserInfo, "tUserInfo");
            _jd.Display(tBadgeExternal, "tBadgeExternal");
        }
        /// <summary>
        /// Starts empty, so sBadgeName is non-null before ReadFrom runs.
        /// </summary>
        string _sBadgeName = "";
    }
}

/*
 * Response message that gathers the panel state in one Jce struct: nested pool, countdown and
 * remaining-time records, a prize user list, a dictionary keyed by int, a long, a return code, one
 * more item record and a version, bound to tags 0 to 8. Reading it decodes every nested record
 * through that record's own ReadFrom. WriteTo and ReadFrom list the nine tags in the same order,
 * and Display prints them under their property names.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class GiftInventGetPanelInfoRsp : JceStruct
    {

        public GiftInventBigAwardPoolInfo tAwardPoolInfo { get; set; }

        public GiftInventBigAwardPoolCountDown tAwardPoolCountDown { get; set; }

        public List<GiftInventPrizeUserInfo> vPrizeUserList { get; set; }

        /// <summary>
        /// Dictionary keyed by int whose values are GiftInventAwardGiftInfo records, sent as a
        /// single Jce map under tag 3; each entry's value is encoded with that record's WriteTo.
        /// </summary>
        public Dictionary<int, GiftInventAwardGiftInfo> mAwardPoolGiftInfo { get; set; }

        public GiftInventBigAwardRemainTimeInfo tBigAwardRemainTimeInfo { get; set; }

        private long _lPid = 0;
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

        private int _iRetCode = 0;
        public int iRetCode
        {
            get
            {
                return _iRetCode;
            }
            set
            {
                _iRetCode = value;
            }
        }

        public GiftInventAwardGiftInfo tParticipateItemInfo { get; set; }

        private int _iVersion = 0;
        public int iVersion
        {
            get
            {
                return _iVersion;
            }
            set
            {
                _iVersion = value;
            }
        }

        /// <summary>
        /// Writes tags 0 through 8 in ascending order; a new field must take tag 9 or higher in
        /// both WriteTo and ReadFrom so peers using the existing tags still decode.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tAwardPoolInfo, 0);
            _os.Write(tAwardPoolCountDown, 1);
            _os.Write(vPrizeUserList, 2);
            _os.Write(mAwardPoolGiftInfo, 3);
            _os.Write(tBigAwardRemainTimeInfo, 4);
            _os.Write(lPid, 5);
            _os.Write(iRetCode, 6);
            _os.Write(tParticipateItemInfo, 7);
            _os.Write(iVersion, 8);
        }

        /// <summary>
        /// Every read passes false, so any of the nine tags may be missing from the incoming bytes.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tAwardPoolInfo = (GiftInventBigAwardPoolInfo)_is.Read(tAwardPoolInfo, 0, false);
            tAwardPoolCountDown = (GiftInventBigAwardPoolCountDown)_is.Read(tAwardPoolCountDown, 1, false);
            vPrizeUserList = (List<GiftInventPrizeUserInfo>)_is.Read(vPrizeUserList, 2, false);
            // Read returns the map as a general object, so it is cast back to the exact
            // Dictionary<int, GiftInventAwardGiftInfo> type used by the property.
            mAwardPoolGiftInfo = (Dictionary<int, GiftInventAwardGiftInfo>)_is.Read(mAwardPoolGiftInfo, 3, false);
            tBigAwardRemainTimeInfo = (GiftInventBigAwardRemainTimeInfo)_is.Read(tBigAwardRemainTimeInfo, 4, false);
            lPid = _is.Read(lPid, 5, false);
            iRetCode = _is.Read(iRetCode, 6, false);
            tParticipateItemInfo = (GiftInventAwardGiftInfo)_is.Read(tParticipateItemInfo, 7, false);
            iVersion = _is.Read(iVersion, 8, false);
        }

        /// <summary>
        /// JceDisplayer prints each field at the given level, with nested records and collections
        /// shown through their own display logic.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tAwardPoolInfo, "tAwardPoolInfo");
            _ds.Display(tAwardPoolCountDown, "tAwardPoolCountDown");
            _ds.Display(vPrizeUserList, "vPrizeUserList");
            _ds.Display(mAwardPoolGiftInfo, "mAwardPoolGiftInfo");
            _ds.Display(tBigAwardRemainTimeInfo, "tBigAwardRemainTimeInfo");
            _ds.Display(lPid, "lPid");
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(tParticipateItemInfo, "tParticipateItemInfo");
            _ds.Display(iVersion, "iVersion");
        }
    }
}

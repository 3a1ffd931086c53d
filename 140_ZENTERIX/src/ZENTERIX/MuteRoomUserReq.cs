/*
 * Carries a mute request as a Jce structure with thirteen fields under tags 0 to 12. The fields
 * are a nested UserId, several long ids, timing, action and reason codes, two strings, and further
 * int codes. WriteTo and ReadFrom handle every field in ascending tag order, and Display dumps
 * them with their names in the same order. The strings start empty, the numbers start at 0, and
 * tId starts as null.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MuteRoomUserReq.
    /// </summary>
    public sealed class MuteRoomUserReq : JceStruct
    {
        /// <summary>
        /// The two long ids and the other ints are plain values that default to 0, and this class
        /// does not check or interpret their ranges.
        /// </summary>
        private long _lUid;
        /// <summary>
        /// Both strings start as "" so an unset request writes empty strings under tags 2 and 8.
        /// </summary>
        private string _sText = "";
        private long _lPresenterUid;
        private long _lSubcid;
        private int _iMutedTime;
        private int _iMutedAction;
        private int _iReasonType;
        private string _sReason = "";
        private int _iComeFromType;
        private int _mutedFromType;
        private int _iRole;
        private int _iStatu;

        /// <summary>
        /// tId is the only reference-type field besides the strings; it starts as null and is
        /// carried under tag 0.
        /// </summary>
        public UserId tId { get; set; } = null;

        /// <summary>
        /// Property lUid.
        /// 
        /// </summary>
        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        /// <summary>
        /// Property sText.
        /// 
        /// </summary>
        public string sText
        {
            get => _sText;
            set => _sText = value;
        }

        /// <summary>
        /// Property lPresenterUid.
        /// 
        /// </summary>
        public long lPresenterUid
        {
            get => _lPresenterUid;
            set => _lPresenterUid = value;
        }

        /// <summary>
        /// Property lSubcid.
        /// 
        /// </summary>
        public long lSubcid
        {
            get => _lSubcid;
            set => _lSubcid = value;
        }

        /// <summary>
        /// Property iMutedTime.
        /// 
        /// </summary>
        public int iMutedTime
        {
            get => _iMutedTime;
            set => _iMutedTime = value;
        }

        /// <summary>
        /// Property iMutedAction.
        /// 
        /// </summary>
        public int iMutedAction
        {
            get => _iMutedAction;
            set => _iMutedAction = value;
        }

        /// <summary>
        /// Property iReasonType.
        /// 
        /// </summary>
        public int iReasonType
        {
            get => _iReasonType;
            set => _iReasonType = value;
        }

        /// <summary>
        /// Property sReason.
        /// 
        /// </summary>
        public string sReason
        {
            get => _sReason;
            set => _sReason = value;
        }

        /// <summary>
        /// Property iComeFromType.
        /// 
        /// </summary>
        public int iComeFromType
        {
            get => _iComeFromType;
            set => _iComeFromType = value;
        }

        /// <summary>
        /// Property mutedFromType.
        /// 
        /// </summary>
        public int mutedFromType
        {
            get => _mutedFromType;
            set => _mutedFromType = value;
        }

        /// <summary>
        /// Property iRole.
        /// 
        /// </summary>
        public int iRole
        {
            get => _iRole;
            set => _iRole = value;
        }

        /// <summary>
        /// Property iStatu.
        /// 
        /// </summary>
        public int iStatu
        {
            get => _iStatu;
            set => _iStatu = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The fields are written in strict tag order from 0 to 12; ReadFrom uses the same
            // numbers, so adding a field means giving it a new, unused tag in both methods.
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            // The two strings are written with the extra true flag, which is also used for every
            // other string in these structures.
            _os.Write(sText, 2, true);
            _os.Write(lPresenterUid, 3);
            _os.Write(lSubcid, 4);
            _os.Write(iMutedTime, 5);
            _os.Write(iMutedAction, 6);
            _os.Write(iReasonType, 7);
            _os.Write(sReason, 8, true);
            _os.Write(iComeFromType, 9);
            _os.Write(mutedFromType, 10);
            _os.Write(iRole, 11);
            _os.Write(iStatu, 12);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The nested UserId under tag 0 is read with its current value passed in, then cast
            // back to UserId.
            tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            // Each later field is read as not required, so the reads for tags 1 to 12 follow the
            // same pattern as the first one.
            sText = _is.Read(sText, 2, false);
            lPresenterUid = _is.Read(lPresenterUid, 3, false);
            lSubcid = _is.Read(lSubcid, 4, false);
            iMutedTime = _is.Read(iMutedTime, 5, false);
            iMutedAction = _is.Read(iMutedAction, 6, false);
            iReasonType = _is.Read(iReasonType, 7, false);
            sReason = _is.Read(sReason, 8, false);
            iComeFromType = _is.Read(iComeFromType, 9, false);
            mutedFromType = _is.Read(mutedFromType, 10, false);
            iRole = _is.Read(iRole, 11, false);
            iStatu = _is.Read(iStatu, 12, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display builds one JceDisplayer for the given level and passes it all thirteen
            // fields with their names, so the dump lists them in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(sText, "sText");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lSubcid, "lSubcid");
            _ds.Display(iMutedTime, "iMutedTime");
            _ds.Display(iMutedAction, "iMutedAction");
            _ds.Display(iReasonType, "iReasonType");
            _ds.Display(sReason, "sReason");
            _ds.Display(iComeFromType, "iComeFromType");
            _ds.Display(mutedFromType, "mutedFromType");
            _ds.Display(iRole, "iRole");
            _ds.Display(iStatu, "iStatu");
        }
    }
}

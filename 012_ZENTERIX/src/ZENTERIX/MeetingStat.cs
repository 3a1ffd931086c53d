/*
 * Carries meeting-level state: presenter uid, nickname, avatar and gender, a context map, version
 * and action counters, a password string, a session id, an ApplyUser list, state, silence and
 * timing values, a uid-to-session map, a transfer-room struct, and mode and official-type values.
 * WriteTo emits tags 0 to 2, then 4 to 20, and ReadFrom reads the same set. Tag 3 is unused in
 * both. Display prints every field in write order, and changing a tag in only one method makes the
 * two disagree.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MeetingStat : JceStruct
    {
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }
        public string sPresenterAvatarUrl
        {
            get { return _sPresenterAvatarUrl; }
            set { _sPresenterAvatarUrl = value; }
        }
        /// <summary>
        /// This context map and the other reference members below (vApplyList, mpUserSession,
        /// tTransferRoom) have no initializer and start null.
        /// </summary>
        public Dictionary<string, string> mpContext { get; set; }
        public int iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }
        public int iCurAction
        {
            get { return _iCurAction; }
            set { _iCurAction = value; }
        }
        public string sPassword
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }
        public long lSessionId
        {
            get { return _lSessionId; }
            set { _lSessionId = value; }
        }
        /// <summary>
        /// A list of ApplyUser structs under tag 9; each element is encoded by ApplyUser's own
        /// WriteTo when the list is written.
        /// </summary>
        public List<ApplyUser> vApplyList { get; set; }
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }
        public int iSilence
        {
            get { return _iSilence; }
            set { _iSilence = value; }
        }
        public int iActiveTime
        {
            get { return _iActiveTime; }
            set { _iActiveTime = value; }
        }
        public int iLastSyncTime
        {
            get { return _iLastSyncTime; }
            set { _iLastSyncTime = value; }
        }
        /// <summary>
        /// Keys are long and values are strings, so the map is encoded as a long-to-string Jce map
        /// under tag 14.
        /// </summary>
        public Dictionary<long, string> mpUserSession { get; set; }
        public int iBeginTime
        {
            get { return _iBeginTime; }
            set { _iBeginTime = value; }
        }
        public int iPresenterGender
        {
            get { return _iPresenterGender; }
            set { _iPresenterGender = value; }
        }
        /// <summary>
        /// A nested struct under tag 17; reading it casts the object result back to
        /// TransferLiveRoomState.
        /// </summary>
        public TransferLiveRoomState tTransferRoom { get; set; }
        public int iMode
        {
            get { return _iMode; }
            set { _iMode = value; }
        }
        public int iModeV2
        {
            get { return _iModeV2; }
            set { _iModeV2 = value; }
        }
        public int iOfficialType
        {
            get { return _iOfficialType; }
            set { _iOfficialType = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(sPresenterNick, 1, true);
            _os.Write(sPresenterAvatarUrl, 2, true);
            // mpContext follows tag 2 directly with tag 4, because tag 3 is not used by this
            // struct in either direction.
            _os.Write((System.Collections.IDictionary)mpContext, 4);
            _os.Write(iVersion, 5);
            _os.Write(iCurAction, 6);
            _os.Write(sPassword, 7, true);
            _os.Write(lSessionId, 8);
            _os.Write((object)vApplyList, 9);
            _os.Write(iState, 10);
            _os.Write(iSilence, 11);
            _os.Write(iActiveTime, 12);
            _os.Write(iLastSyncTime, 13);
            // The IDictionary cast chooses the writer's map overload, as for mpContext.
            _os.Write((System.Collections.IDictionary)mpUserSession, 14);
            _os.Write(iBeginTime, 15);
            _os.Write(iPresenterGender, 16);
            _os.Write((JceStruct)tTransferRoom, 17);
            _os.Write(iMode, 18);
            _os.Write(iModeV2, 19);
            _os.Write(iOfficialType, 20);

        }
        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            sPresenterNick = _is.Read(sPresenterNick, 1, false);
            sPresenterAvatarUrl = _is.Read(sPresenterAvatarUrl, 2, false);
            // As with every read here, the required flag is false and the current value is passed
            // in, so a missing tag 4 leaves mpContext unchanged.
            mpContext = (Dictionary<string, string>)_is.Read(mpContext, 4, false);
            iVersion = _is.Read(iVersion, 5, false);
            iCurAction = _is.Read(iCurAction, 6, false);
            sPassword = _is.Read(sPassword, 7, false);
            lSessionId = _is.Read(lSessionId, 8, false);
            vApplyList = (List<ApplyUser>)_is.Read(vApplyList, 9, false);
            iState = _is.Read(iState, 10, false);
            iSilence = _is.Read(iSilence, 11, false);
            iActiveTime = _is.Read(iActiveTime, 12, false);
            iLastSyncTime = _is.Read(iLastSyncTime, 13, false);
            // The result is cast to Dictionary<long, string>, matching the generic type the
            // property declares.
            mpUserSession = (Dictionary<long, string>)_is.Read(mpUserSession, 14, false);
            iBeginTime = _is.Read(iBeginTime, 15, false);
            iPresenterGender = _is.Read(iPresenterGender, 16, false);
            tTransferRoom = (TransferLiveRoomState)_is.Read(tTransferRoom, 17, false);
            iMode = _is.Read(iMode, 18, false);
            iModeV2 = _is.Read(iModeV2, 19, false);
            iOfficialType = _is.Read(iOfficialType, 20, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(sPresenterAvatarUrl, "sPresenterAvatarUrl");
            _ds.Display(mpContext, "mpContext");
            _ds.Display(iVersion, "iVersion");
            _ds.Display(iCurAction, "iCurAction");
            _ds.Display(sPassword, "sPassword");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(vApplyList, "vApplyList");
            _ds.Display(iState, "iState");
            _ds.Display(iSilence, "iSilence");
            _ds.Display(iActiveTime, "iActiveTime");
            _ds.Display(iLastSyncTime, "iLastSyncTime");
            _ds.Display(mpUserSession, "mpUserSession");
            _ds.Display(iBeginTime, "iBeginTime");
            _ds.Display(iPresenterGender, "iPresenterGender");
            _ds.Display(tTransferRoom, "tTransferRoom");
            _ds.Display(iMode, "iMode");
            _ds.Display(iModeV2, "iModeV2");
            _ds.Display(iOfficialType, "iOfficialType");
        }

        /// <summary>
        /// Scalar defaults are 0 and string defaults are empty. A stat read from input without tag
        /// 7, for example, keeps sPassword as an empty string.
        /// </summary>
        private long _lPresenterUid = 0;
        private string _sPresenterNick = "";
        private string _sPresenterAvatarUrl = "";
        private int _iVersion = 0;
        private int _iCurAction = 0;
        private string _sPassword = "";
        private long _lSessionId = 0;
        private int _iState = 0;
        private int _iSilence = 0;
        private int _iActiveTime = 0;
        private int _iLastSyncTime = 0;
        private int _iBeginTime = 0;
        private int _iPresenterGender = 0;
        private int _iMode = 0;
        private int _iModeV2 = 0;
        private int _iOfficialType = 0;
    }
}

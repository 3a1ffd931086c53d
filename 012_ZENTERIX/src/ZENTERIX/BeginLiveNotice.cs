/*
 * Packs thirty-five values into tags 0 through 34 of a JCE struct: sixteen ints, eight longs,
 * seven strings, three lists and one string-to-string map. WriteTo emits every tag in ascending
 * order, ReadFrom reads the same tags with none required, and Display prints each value under its
 * property name in that same order. Nothing is computed or validated, and the properties are the
 * only state, so whatever ReadFrom stores is what the next WriteTo emits unless a setter runs in
 * between. The three methods must be edited together, keeping tag, type and property aligned.
 */
namespace ZENTERIX {
    public sealed class BeginLiveNotice : global::Wup.Jce.JceStruct {
        public BeginLiveNotice() {

        }
        /// <summary>
        /// Tag 0 holds one of eight 64-bit members; every numeric property passes straight through
        /// to its backing field with no range or sign check.
        /// </summary>
        public long lPresenterUid {
            get { 
                return this._lPresenterUid; 
            }
            set {
                this._lPresenterUid = value; 
            }

        }
        public int iGameId {
            get { 
                return this._iGameId; 
            }
            set {
                this._iGameId = value; 
            }

        }
        public string sGameName {
            get { 
                return this._sGameName; 
            }
            set {
                this._sGameName = value; 
            }

        }
        public int iRandomRange {
            get { 
                return this._iRandomRange; 
            }
            set {
                this._iRandomRange = value; 
            }

        }
        public int iStreamType {
            get { 
                return this._iStreamType; 
            }
            set {
                this._iStreamType = value; 
            }

        }
        /// <summary>
        /// This is the first of four collection properties. All four are auto-properties with no
        /// initializer, so each is null on a fresh instance, while every string starts empty; tag 5
        /// holds this list of StreamInfo structs.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.StreamInfo> vStreamInfo {
            get;
            set;
        }

        /// <summary>
        /// A list of strings at tag 6, written and read the same way as the list at tag 5.
        /// </summary>
        public System.Collections.Generic.List<string> vCdnList {
            get;
            set;
        }

        public long lLiveId {
            get { 
                return this._lLiveId; 
            }
            set {
                this._lLiveId = value; 
            }

        }

        /// <summary>
        /// Three bit-rate ints occupy consecutive tags 8, 9 and 10 and all start at zero; they are
        /// independent values, and nothing here keeps one in step with the others.
        /// </summary>
        public int iPCDefaultBitRate {
            get { 
                return this._iPCDefaultBitRate; 
            }
            set {
                this._iPCDefaultBitRate = value; 
            }

        }

        public int iWebDefaultBitRate {
            get { 
                return this._iWebDefaultBitRate; 
            }
            set {
                this._iWebDefaultBitRate = value; 
            }

        }

        public int iMobileDefaultBitRate {
            get { 
                return this._iMobileDefaultBitRate; 
            }
            set {
                this._iMobileDefaultBitRate = value; 
            }

        }

        /// <summary>
        /// Stored and sent as a whole 64-bit value at tag 11; no individual bits are read or set
        /// anywhere in this struct.
        /// </summary>
        public long lMultiStreamFlag {
            get { 
                return this._lMultiStreamFlag; 
            }
            set {
                this._lMultiStreamFlag = value; 
            }

        }
        public string sNick {
            get { 
                return this._sNick; 
            }
            set {
                this._sNick = value; 
            }

        }
        public long lYYId {
            get { 
                return this._lYYId; 
            }
            set {
                this._lYYId = value; 
            }

        }

        /// <summary>
        /// A long at tag 14; no code here increments, limits or derives it, so it carries exactly
        /// what a caller or the reader set.
        /// </summary>
        public long lAttendeeCount {
            get { 
                return this._lAttendeeCount; 
            }
            set {
                this._lAttendeeCount = value; 
            }

        }

        public int iCodecType {
            get { 
                return this._iCodecType; 
            }
            set {
                this._iCodecType = value; 
            }

        }

        public int iScreenType {
            get { 
                return this._iScreenType; 
            }
            set {
                this._iScreenType = value; 
            }

        }

        /// <summary>
        /// The third list, at tag 17, holding MultiStreamInfo structs; it is separate from
        /// vStreamInfo at tag 5 and is not synchronized with it.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.MultiStreamInfo> vMultiStreamInfo {
            get;
            set;
        }

        public string sLiveDesc {
            get { 
                return this._sLiveDesc; 
            }
            set {
                this._sLiveDesc = value; 
            }

        }

        public long lLiveCompatibleFlag {
            get { 
                return this._lLiveCompatibleFlag; 
            }
            set {
                this._lLiveCompatibleFlag = value; 
            }

        }
        public string sAvatarUrl {
            get { 
                return this._sAvatarUrl; 
            }
            set {
                this._sAvatarUrl = value; 
            }

        }

        public int iSourceType {
            get { 
                return this._iSourceType; 
            }
            set {
                this._iSourceType = value; 
            }

        }
        public string sSubchannelName {
            get { 
                return this._sSubchannelName; 
            }
            set {
                this._sSubchannelName = value; 
            }

        }
        public string sVideoCaptureUrl {
            get { 
                return this._sVideoCaptureUrl; 
            }
            set {
                this._sVideoCaptureUrl = value; 
            }

        }

        /// <summary>
        /// Held as a 32-bit int at tag 24, unlike the 64-bit members around it, so it cannot hold
        /// values above 2,147,483,647.
        /// </summary>
        public int iStartTime {
            get { 
                return this._iStartTime; 
            }
            set {
                this._iStartTime = value; 
            }

        }

        /// <summary>
        /// lChannelId and lSubChannelId at tags 25 and 26 are separate 64-bit values; nothing here
        /// ties the second to the first.
        /// </summary>
        public long lChannelId {
            get { 
                return this._lChannelId; 
            }
            set {
                this._lChannelId = value; 
            }

        }

        public long lSubChannelId {
            get { 
                return this._lSubChannelId; 
            }
            set {
                this._lSubChannelId = value; 
            }

        }
        public string sLocation {
            get { 
                return this._sLocation; 
            }
            set {
                this._sLocation = value; 
            }

        }

        public int iCdnPolicyLevel {
            get { 
                return this._iCdnPolicyLevel; 
            }
            set {
                this._iCdnPolicyLevel = value; 
            }

        }

        public int iGameType {
            get { 
                return this._iGameType; 
            }
            set {
                this._iGameType = value; 
            }

        }

        /// <summary>
        /// A string-to-string map at tag 30. It is cast to IDictionary when written and back to
        /// Dictionary&lt;string,string&gt; when read, so its key and value types must stay strings
        /// on both sides.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,string> mMiscInfo {
            get;
            set;
        }

        public int iShortChannel {
            get { 
                return this._iShortChannel; 
            }
            set {
                this._iShortChannel = value; 
            }

        }

        public int iRoomId {
            get { 
                return this._iRoomId; 
            }
            set {
                this._iRoomId = value; 
            }

        }

        /// <summary>
        /// Typed as int, not bool, so any int value round-trips through tag 33, not only 0 and 1.
        /// </summary>
        public int bIsRoomSecret {
            get { 
                return this._bIsRoomSecret; 
            }
            set {
                this._bIsRoomSecret = value; 
            }

        }

        public int iHashPolicy {
            get { 
                return this._iHashPolicy; 
            }
            set {
                this._iHashPolicy = value; 
            }

        }

        /// <summary>
        /// Tags run from 0 to 34 with no gap, and anything decoding by tag relies on each number.
        /// Renumbering, reusing or swapping a tag would put the wrong value into a field, so a new
        /// field belongs at tag 35 or above and must also be added to ReadFrom and Display. Numbers
        /// are written directly, strings take an extra true argument, and collections are cast to
        /// object or IDictionary to pick a Write overload.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.lPresenterUid, 0);
            _os.Write(this.iGameId, 1);
            _os.Write(this.sGameName, 2, true);
            _os.Write(this.iRandomRange, 3);
            _os.Write(this.iStreamType, 4);
            // Cast to object so that the general Write overload handles the list; the element type
            // must match the List<StreamInfo> that ReadFrom casts back to.
            _os.Write((object) this.vStreamInfo, 5);
            _os.Write((object) this.vCdnList, 6);
            _os.Write(this.lLiveId, 7);
            _os.Write(this.iPCDefaultBitRate, 8);
            _os.Write(this.iWebDefaultBitRate, 9);
            _os.Write(this.iMobileDefaultBitRate, 10);
            _os.Write(this.lMultiStreamFlag, 11);
            _os.Write(this.sNick, 12, true);
            _os.Write(this.lYYId, 13);
            _os.Write(this.lAttendeeCount, 14);
            _os.Write(this.iCodecType, 15);
            _os.Write(this.iScreenType, 16);
            _os.Write((object) this.vMultiStreamInfo, 17);
            _os.Write(this.sLiveDesc, 18, true);
            _os.Write(this.lLiveCompatibleFlag, 19);
            _os.Write(this.sAvatarUrl, 20, true);
            _os.Write(this.iSourceType, 21);
            _os.Write(this.sSubchannelName, 22, true);
            _os.Write(this.sVideoCaptureUrl, 23, true);
            _os.Write(this.iStartTime, 24);
            _os.Write(this.lChannelId, 25);
            _os.Write(this.lSubChannelId, 26);
            _os.Write(this.sLocation, 27, true);
            _os.Write(this.iCdnPolicyLevel, 28);
            _os.Write(this.iGameType, 29);
            _os.Write((global::System.Collections.IDictionary) this.mMiscInfo, 30);
            _os.Write(this.iShortChannel, 31);
            _os.Write(this.iRoomId, 32);
            _os.Write(this.bIsRoomSecret, 33);
            _os.Write(this.iHashPolicy, 34);
        }
        /// <summary>
        /// Each read passes the property's present value with the required flag false, so a missing
        /// tag leaves that property as it was. Worked case: reading a message that carries only
        /// tags 0 and 7 into a new instance sets lPresenterUid and lLiveId, and leaves the other 22
        /// numbers at zero and the seven strings empty. Reusing one instance for a second message
        /// keeps any value that message omits, so use a fresh instance when stale values must not
        /// carry over.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.lPresenterUid = _is.Read(this.lPresenterUid, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.sGameName = _is.Read(this.sGameName, 2, false);
            this.iRandomRange = _is.Read(this.iRandomRange, 3, false);
            this.iStreamType = _is.Read(this.iStreamType, 4, false);
            // The reader hands the list back untyped, and this cast restores the declared type; if
            // the returned object is some other type, the cast throws InvalidCastException here.
            this.vStreamInfo = (System.Collections.Generic.List<ZENTERIX.StreamInfo>) _is.Read(this.vStreamInfo, 5, false);
            this.vCdnList = (System.Collections.Generic.List<string>) _is.Read(this.vCdnList, 6, false);
            this.lLiveId = _is.Read(this.lLiveId, 7, false);
            this.iPCDefaultBitRate = _is.Read(this.iPCDefaultBitRate, 8, false);
            this.iWebDefaultBitRate = _is.Read(this.iWebDefaultBitRate, 9, false);
            this.iMobileDefaultBitRate = _is.Read(this.iMobileDefaultBitRate, 10, false);
            this.lMultiStreamFlag = _is.Read(this.lMultiStreamFlag, 11, false);
            this.sNick = _is.Read(this.sNick, 12, false);
            this.lYYId = _is.Read(this.lYYId, 13, false);
            this.lAttendeeCount = _is.Read(this.lAttendeeCount, 14, false);
            this.iCodecType = _is.Read(this.iCodecType, 15, false);
            this.iScreenType = _is.Read(this.iScreenType, 16, false);
            this.vMultiStreamInfo = (System.Collections.Generic.List<ZENTERIX.MultiStreamInfo>) _is.Read(this.vMultiStreamInfo, 17, false);
            this.sLiveDesc = _is.Read(this.sLiveDesc, 18, false);
            this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 19, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 20, false);
            this.iSourceType = _is.Read(this.iSourceType, 21, false);
            this.sSubchannelName = _is.Read(this.sSubchannelName, 22, false);
            this.sVideoCaptureUrl = _is.Read(this.sVideoCaptureUrl, 23, false);
            this.iStartTime = _is.Read(this.iStartTime, 24, false);
            this.lChannelId = _is.Read(this.lChannelId, 25, false);
            this.lSubChannelId = _is.Read(this.lSubChannelId, 26, false);
            this.sLocation = _is.Read(this.sLocation, 27, false);
            this.iCdnPolicyLevel = _is.Read(this.iCdnPolicyLevel, 28, false);
            this.iGameType = _is.Read(this.iGameType, 29, false);
            this.mMiscInfo = (System.Collections.Generic.Dictionary<string, string>) _is.Read(this.mMiscInfo, 30, false);
            this.iShortChannel = _is.Read(this.iShortChannel, 31, false);
            this.iRoomId = _is.Read(this.iRoomId, 32, false);
            this.bIsRoomSecret = _is.Read(this.bIsRoomSecret, 33, false);
            this.iHashPolicy = _is.Read(this.iHashPolicy, 34, false);
        }
        /// <summary>
        /// Labels are literal strings equal to the property names and follow tag order, so a dump
        /// lines up with the encoded layout; renaming a property does not update its label.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.lPresenterUid, "lPresenterUid");
            _jd.Display(this.iGameId, "iGameId");
            _jd.Display(this.sGameName, "sGameName");
            _jd.Display(this.iRandomRange, "iRandomRange");
            _jd.Display(this.iStreamType, "iStreamType");
            _jd.Display(this.vStreamInfo, "vStreamInfo");
            _jd.Display(this.vCdnList, "vCdnList");
            _jd.Display(this.lLiveId, "lLiveId");
            _jd.Display(this.iPCDefaultBitRate, "iPCDefaultBitRate");
            _jd.Display(this.iWebDefaultBitRate, "iWebDefaultBitRate");
            _jd.Display(this.iMobileDefaultBitRate, "iMobileDefaultBitRate");
            _jd.Display(this.lMultiStreamFlag, "lMultiStreamFlag");
            _jd.Display(this.sNick, "sNick");
            _jd.Display(this.lYYId, "lYYId");
            _jd.Display(this.lAttendeeCount, "lAttendeeCount");
            _jd.Display(this.iCodecType, "iCodecType");
            _jd.Display(this.iScreenType, "iScreenType");
            _jd.Display(this.vMultiStreamInfo, "vMultiStreamInfo");
            _jd.Display(this.sLiveDesc, "sLiveDesc");
            _jd.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
            _jd.Display(this.sAvatarUrl, "sAvatarUrl");
            _jd.Display(this.iSourceType, "iSourceType");
            _jd.Display(this.sSubchannelName, "sSubchannelName");
            _jd.Display(this.sVideoCaptureUrl, "sVideoCaptureUrl");
            _jd.Display(this.iStartTime, "iStartTime");
            _jd.Display(this.lChannelId, "lChannelId");
            _jd.Display(this.lSubChannelId, "lSubChannelId");
            _jd.Display(this.sLocation, "sLocation");
            _jd.Display(this.iCdnPolicyLevel, "iCdnPolicyLevel");
            _jd.Display(this.iGameType, "iGameType");
            _jd.Display(this.mMiscInfo, "mMiscInfo");
            _jd.Display(this.iShortChannel, "iShortChannel");
            _jd.Display(this.iRoomId, "iRoomId");
            _jd.Display(this.bIsRoomSecret, "bIsRoomSecret");
            _jd.Display(this.iHashPolicy, "iHashPolicy");
        }
        /// <summary>
        /// Backing fields are grouped by type rather than by tag, and their declaration order has
        /// no effect on encoding, which follows WriteTo alone. The four collections have no backing
        /// field here.
        /// </summary>
        private long _lPresenterUid;
        private int _iGameId;
        private int _iRandomRange;
        private int _iStreamType;
        private long _lLiveId;
        private int _iPCDefaultBitRate;
        private int _iWebDefaultBitRate;
        private int _iMobileDefaultBitRate;
        private long _lMultiStreamFlag;
        private long _lYYId;
        private long _lAttendeeCount;
        private int _iCodecType;
        private int _iScreenType;
        private long _lLiveCompatibleFlag;
        private int _iSourceType;
        private int _iStartTime;
        private long _lChannelId;
        private long _lSubChannelId;
        private int _iCdnPolicyLevel;
        private int _iGameType;
        private int _iShortChannel;
        private int _iRoomId;
        private int _bIsRoomSecret;
        private int _iHashPolicy;
        /// <summary>
        /// Strings start empty rather than null; numeric fields take the default of zero.
        /// </summary>
        private string _sGameName = "";
        private string _sNick = "";
        private string _sLiveDesc = "";
        private string _sAvatarUrl = "";
        private string _sSubchannelName = "";
        private string _sVideoCaptureUrl = "";
        private string _sLocation = "";
    }
}

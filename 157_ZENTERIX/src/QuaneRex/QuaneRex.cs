/*
 * Defines the Jce message structs that carry live and replay stream descriptions, the generic
 * request, response and push envelopes, and a few small notices. Each class keeps its data in
 * private fields behind properties and overrides the three JceStruct members. WriteTo encodes
 * every field under a fixed numeric tag, ReadFrom decodes the same tags back into the properties,
 * and Display prints each field with its name for inspection. The tag, not the declaration order,
 * identifies a field, so each tag must agree across WriteTo, ReadFrom and any peer that reads the
 * data. StreamInfo nests a list of VodStreamInfo under its tag 40, and each nested struct numbers
 * its own tags from 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace QuaneRex
{
    /// <summary>
    /// StreamInfo
    /// <para> 直播流信息 </para>
    /// </summary>
    public sealed class StreamInfo : JceStruct
    {
        /// <summary>
        /// Tag 0 in both WriteTo and ReadFrom. The four long identifiers lPid, lUid, lTid and lSid
        /// occupy tags 0 to 3 and start at 0 on a fresh object.
        /// </summary>
        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }
        /// <summary>
        /// Tag 1, a long that starts at 0.
        /// </summary>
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
        /// <summary>
        /// Tag 2, a long that starts at 0.
        /// </summary>
        public long lTid
        {
            get
            {
                return this._lTid;
            }
            set
            {
                this._lTid = value;
            }
        }
        /// <summary>
        /// Tag 3, the last of the four leading long identifiers.
        /// </summary>
        public long lSid
        {
            get
            {
                return this._lSid;
            }
            set
            {
                this._lSid = value;
            }
        }
        /// <summary>
        /// Tag 4. The backing field starts as an empty string rather than null, so a fresh object
        /// writes an empty string here, and a stream without tag 4 leaves it empty.
        /// </summary>
        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }
        /// <summary>
        /// Tag 5. sFlvUri, sFlvUrlSuffix (tag 9) and sFlvAntiCode (tag 10) are stored as three
        /// separate strings, and this class never joins them, so any combining is left to the
        /// caller.
        /// </summary>
        public string sFlvUri
        {
            get
            {
                return this._sFlvUri;
            }
            set
            {
                this._sFlvUri = value;
            }
        }
        /// <summary>
        /// Tag 6, a plain int with no range check and a default of 0.
        /// </summary>
        public int iCurLine
        {
            get
            {
                return this._iCurLine;
            }
            set
            {
                this._iCurLine = value;
            }
        }
        /// <summary>
        /// Tag 7, a bool. It is independent of the int iIsHEVCSupport at tag 17 and of iHEVCBitRate
        /// at tag 29, and nothing in this class keeps the three consistent.
        /// </summary>
        public bool bIsH265
        {
            get
            {
                return this._bIsH265;
            }
            set
            {
                this._bIsH265 = value;
            }
        }
        /// <summary>
        /// Tag 8. Compare iLiveRate at tag 19 and the vLiveBitrate list at tag 47, which are stored
        /// independently of this value.
        /// </summary>
        public int iCurRate
        {
            get
            {
                return this._iCurRate;
            }
            set
            {
                this._iCurRate = value;
            }
        }
        /// <summary>
        /// Tag 9, a string that starts empty.
        /// </summary>
        public string sFlvUrlSuffix
        {
            get
            {
                return this._sFlvUrlSuffix;
            }
            set
            {
                this._sFlvUrlSuffix = value;
            }
        }
        /// <summary>
        /// Tag 10. sRspFlvAntiCode at tag 18 is a separate field, and assigning one does not change
        /// the other.
        /// </summary>
        public string sFlvAntiCode
        {
            get
            {
                return this._sFlvAntiCode;
            }
            set
            {
                this._sFlvAntiCode = value;
            }
        }
        /// <summary>
        /// Tag 11, a string that starts empty.
        /// </summary>
        public string sStreamName
        {
            get
            {
                return this._sStreamName;
            }
            set
            {
                this._sStreamName = value;
            }
        }
        /// <summary>
        /// Tag 12. It is an int rather than a bool, so values other than 0 and 1 round-trip
        /// unchanged.
        /// </summary>
        public int iIsP2PSupport
        {
            get
            {
                return this._iIsP2PSupport;
            }
            set
            {
                this._iIsP2PSupport = value;
            }
        }
        /// <summary>
        /// Tags 13 to 15 hold the P2P URL, suffix and anti-code, in the same shape as the FLV trio
        /// at tags 5, 9 and 10.
        /// </summary>
        public string sP2PUrl
        {
            get
            {
                return this._sP2PUrl;
            }
            set
            {
                this._sP2PUrl = value;
            }
        }
        /// <summary>
        /// Tag 14, a string that starts empty.
        /// </summary>
        public string sP2PUrlSuffix
        {
            get
            {
                return this._sP2PUrlSuffix;
            }
            set
            {
                this._sP2PUrlSuffix = value;
            }
        }
        /// <summary>
        /// Tag 15, a string that starts empty.
        /// </summary>
        public string sP2PAntiCode
        {
            get
            {
                return this._sP2PAntiCode;
            }
            set
            {
                this._sP2PAntiCode = value;
            }
        }
        /// <summary>
        /// Tag 16, a long flag value stored as given, with no masking or validation.
        /// </summary>
        public long lFreeFlag
        {
            get
            {
                return this._lFreeFlag;
            }
            set
            {
                this._lFreeFlag = value;
            }
        }
        /// <summary>
        /// An auto-property with no initializer, so it stays null until it is set or read. It is
        /// written at tag 20 through the object overload of Write.
        /// </summary>
        public List<string> vFlvIPList { get; set; }
        /// <summary>
        /// Tag 21. Like vFlvIPList, it is null on a fresh object.
        /// </summary>
        public List<string> vP2pIPList { get; set; }
        /// <summary>
        /// Declared among the lists but written at tag 39, between iVodSpeed and vVodStreamInfo.
        /// The IDictionary cast in WriteTo makes overload resolution pick the map overload.
        /// </summary>
        public Dictionary<string, string> mpExtArgs { get; set; }
        /// <summary>
        /// Tag 40. Each element is a VodStreamInfo encoded as a nested struct that carries its own
        /// tags 0 to 7.
        /// </summary>
        public List<VodStreamInfo> vVodStreamInfo { get; set; }
        /// <summary>
        /// Tag 17, an int that starts at 0.
        /// </summary>
        public int iIsHEVCSupport
        {
            get
            {
                return this._iIsHEVCSupport;
            }
            set
            {
                this._iIsHEVCSupport = value;
            }
        }
        /// <summary>
        /// Tag 18, a string that starts empty.
        /// </summary>
        public string sRspFlvAntiCode
        {
            get
            {
                return this._sRspFlvAntiCode;
            }
            set
            {
                this._sRspFlvAntiCode = value;
            }
        }
        /// <summary>
        /// Tag 19, an int that starts at 0.
        /// </summary>
        public int iLiveRate
        {
            get
            {
                return this._iLiveRate;
            }
            set
            {
                this._iLiveRate = value;
            }
        }
        /// <summary>
        /// Declared here, but it carries the highest tag, 47, and is written and read last. A new
        /// field should take tag 48 or above so that the existing tags keep their meaning.
        /// </summary>
        public List<int> vLiveBitrate { get; set; }
        /// <summary>
        /// Tag 22, a string that starts empty.
        /// </summary>
        public string sVodUri
        {
            get
            {
                return this._sVodUri;
            }
            set
            {
                this._sVodUri = value;
            }
        }
        /// <summary>
        /// Tag 23, a bool that starts false.
        /// </summary>
        public bool bResumeVod
        {
            get
            {
                return this._bResumeVod;
            }
            set
            {
                this._bResumeVod = value;
            }
        }
        /// <summary>
        /// Tag 24. Unlike the other bools, its backing field starts true, so a fresh object sends
        /// true, and a stream lacking tag 24 leaves it true.
        /// </summary>
        public bool bPriorityHardDecoder
        {
            get
            {
                return this._bPriorityHardDecoder;
            }
            set
            {
                this._bPriorityHardDecoder = value;
            }
        }
        /// <summary>
        /// Tag 25, a bool that starts false.
        /// </summary>
        public bool bVRStream
        {
            get
            {
                return this._bVRStream;
            }
            set
            {
                this._bVRStream = value;
            }
        }
        /// <summary>
        /// Tag 26, an int stored without a range check.
        /// </summary>
        public int TexType
        {
            get
            {
                return this._TexType;
            }
            set
            {
                this._TexType = value;
            }
        }
        /// <summary>
        /// Tag 27, an int stored without a range check.
        /// </summary>
        public int AngleType
        {
            get
            {
                return this._AngleType;
            }
            set
            {
                this._AngleType = value;
            }
        }
        /// <summary>
        /// Tag 28, a long. No unit conversion is applied in this class.
        /// </summary>
        public long vodStartTime
        {
            get
            {
                return this._vodStartTime;
            }
            set
            {
                this._vodStartTime = value;
            }
        }
        /// <summary>
        /// Tag 29. It starts at -1 rather than 0, so a fresh object sends -1 until a caller assigns
        /// a value.
        /// </summary>
        public int iHEVCBitRate
        {
            get
            {
                return this._iHEVCBitRate;
            }
            set
            {
                this._iHEVCBitRate = value;
            }
        }
        /// <summary>
        /// Tag 30. Despite the b prefix it is an int, written and read with the int overloads, so
        /// it can hold values beyond 0 and 1.
        /// </summary>
        public int bLiveVod
        {
            get
            {
                return this._bLiveVod;
            }
            set
            {
                this._bLiveVod = value;
            }
        }
        /// <summary>
        /// Tag 31, an int that starts at 0.
        /// </summary>
        public int iCodecType
        {
            get
            {
                return this._iCodecType;
            }
            set
            {
                this._iCodecType = value;
            }
        }
        /// <summary>
        /// Tag 32, a string that starts empty.
        /// </summary>
        public string sContext
        {
            get
            {
                return this._sContext;
            }
            set
            {
                this._sContext = value;
            }
        }
        /// <summary>
        /// Tag 33, an int that starts at 0.
        /// </summary>
        public int iIsUseZenterixStream
        {
            get
            {
                return this._iIsUseZenterixStream;
            }
            set
            {
                this._iIsUseZenterixStream = value;
            }
        }
        /// <summary>
        /// Tag 34, an int that starts at 0.
        /// </summary>
        public int iLoginMode
        {
            get
            {
                return this._iLoginMode;
            }
            set
            {
                this._iLoginMode = value;
            }
        }
        /// <summary>
        /// Tag 35, an int that starts at 0.
        /// </summary>
        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }
        /// <summary>
        /// Tag 36, an int with no range check.
        /// </summary>
        public int iMinBuffer
        {
            get
            {
                return this._iMinBuffer;
            }
            set
            {
                this._iMinBuffer = value;
            }
        }
        /// <summary>
        /// Tag 37, an int that starts at 0.
        /// </summary>
        public int iJitterbufferHQMode
        {
            get
            {
                return this._iJitterbufferHQMode;
            }
            set
            {
                this._iJitterbufferHQMode = value;
            }
        }
        /// <summary>
        /// Tag 38. Its backing field starts at 100, the only positive non-zero numeric default in
        /// this class.
        /// </summary>
        public int iVodSpeed
        {
            get
            {
                return this._iVodSpeed;
            }
            set
            {
                this._iVodSpeed = value;
            }
        }
        /// <summary>
        /// Tags 41 to 43 (iUserBehavior, iSituation, iScene) all start at -1, so a fresh object
        /// sends -1 for each until it is assigned.
        /// </summary>
        public int iUserBehavior
        {
            get
            {
                return this._iUserBehavior;
            }
            set
            {
                this._iUserBehavior = value;
            }
        }
        /// <summary>
        /// Tag 42. It starts at -1.
        /// </summary>
        public int iSituation
        {
            get
            {
                return this._iSituation;
            }
            set
            {
                this._iSituation = value;
            }
        }
        /// <summary>
        /// Tag 43. It starts at -1.
        /// </summary>
        public int iScene
        {
            get
            {
                return this._iScene;
            }
            set
            {
                this._iScene = value;
            }
        }
        /// <summary>
        /// Tags 44 and 45 also default to -1. A stream lacking them keeps -1, which callers can
        /// tell apart from an explicit 0.
        /// </summary>
        public int iLastUserSelectBitRate
        {
            get
            {
                return this._iLastUserSelectBitRate;
            }
            set
            {
                this._iLastUserSelectBitRate = value;
            }
        }
        /// <summary>
        /// Tag 45. It starts at -1.
        /// </summary>
        public int iDefaultBitRateFromServer
        {
            get
            {
                return this._iDefaultBitRateFromServer;
            }
            set
            {
                this._iDefaultBitRateFromServer = value;
            }
        }
        /// <summary>
        /// Tag 46, an int that starts at 0.
        /// </summary>
        public int iCompatibleFlag
        {
            get
            {
                return this._iCompatibleFlag;
            }
            set
            {
                this._iCompatibleFlag = value;
            }
        }
        /// <summary>
        /// Emits every field in ascending tag order, 0 to 47; the order in which properties are
        /// declared plays no part. The string writes pass an extra true argument. The collection
        /// properties are cast to object or IDictionary so that overload resolution binds the
        /// generic list or map writer.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            _os.Write(this.sNick, 4, true);
            _os.Write(this.sFlvUri, 5, true);
            _os.Write(this.iCurLine, 6);
            _os.Write(this.bIsH265, 7);
            _os.Write(this.iCurRate, 8);
            _os.Write(this.sFlvUrlSuffix, 9, true);
            _os.Write(this.sFlvAntiCode, 10, true);
            _os.Write(this.sStreamName, 11, true);
            _os.Write(this.iIsP2PSupport, 12);
            _os.Write(this.sP2PUrl, 13, true);
            _os.Write(this.sP2PUrlSuffix, 14, true);
            _os.Write(this.sP2PAntiCode, 15, true);
            _os.Write(this.lFreeFlag, 16);
            _os.Write(this.iIsHEVCSupport, 17);
            _os.Write(this.sRspFlvAntiCode, 18, true);
            _os.Write(this.iLiveRate, 19);
            // The object cast makes this call bind to the Write overload that takes object.
            _os.Write((object)this.vFlvIPList, 20);
            _os.Write((object)this.vP2pIPList, 21);
            _os.Write(this.sVodUri, 22, true);
            _os.Write(this.bResumeVod, 23);
            _os.Write(this.bPriorityHardDecoder, 24);
            _os.Write(this.bVRStream, 25);
            _os.Write(this.TexType, 26);
            _os.Write(this.AngleType, 27);
            _os.Write(this.vodStartTime, 28);
            _os.Write(this.iHEVCBitRate, 29);
            _os.Write(this.bLiveVod, 30);
            _os.Write(this.iCodecType, 31);
            _os.Write(this.sContext, 32, true);
            _os.Write(this.iIsUseZenterixStream, 33);
            _os.Write(this.iLoginMode, 34);
            _os.Write(this.iGameId, 35);
            _os.Write(this.iMinBuffer, 36);
            _os.Write(this.iJitterbufferHQMode, 37);
            _os.Write(this.iVodSpeed, 38);
            // The IDictionary cast binds the map overload. mpExtArgs comes here, after tag 38,
            // because that follows its tag rather than its declaration position.
            _os.Write((IDictionary)this.mpExtArgs, 39);
            _os.Write((object)this.vVodStreamInfo, 40);
            _os.Write(this.iUserBehavior, 41);
            _os.Write(this.iSituation, 42);
            _os.Write(this.iScene, 43);
            _os.Write(this.iLastUserSelectBitRate, 44);
            _os.Write(this.iDefaultBitRateFromServer, 45);
            _os.Write(this.iCompatibleFlag, 46);
            // vLiveBitrate goes last because its tag, 47, is the highest in the struct.
            _os.Write((object)this.vLiveBitrate, 47);
        }
        /// <summary>
        /// Reads each tag, passing the current value as the fallback and false as the required
        /// flag, so a tag missing from the input leaves the property at its present value. On a
        /// fresh object that value is the field initializer, for example -1 for iHEVCBitRate or
        /// true for bPriorityHardDecoder. Every tag here must match WriteTo one for one, or values
        /// land in the wrong properties.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.lTid = _is.Read(this.lTid, 2, false);
            this.lSid = _is.Read(this.lSid, 3, false);
            this.sNick = _is.Read(this.sNick, 4, false);
            this.sFlvUri = _is.Read(this.sFlvUri, 5, false);
            this.iCurLine = _is.Read(this.iCurLine, 6, false);
            this.bIsH265 = _is.Read(this.bIsH265, 7, false);
            this.iCurRate = _is.Read(this.iCurRate, 8, false);
            this.sFlvUrlSuffix = _is.Read(this.sFlvUrlSuffix, 9, false);
            this.sFlvAntiCode = _is.Read(this.sFlvAntiCode, 10, false);
            this.sStreamName = _is.Read(this.sStreamName, 11, false);
            this.iIsP2PSupport = _is.Read(this.iIsP2PSupport, 12, false);
            this.sP2PUrl = _is.Read(this.sP2PUrl, 13, false);
            this.sP2PUrlSuffix = _is.Read(this.sP2PUrlSuffix, 14, false);
            this.sP2PAntiCode = _is.Read(this.sP2PAntiCode, 15, false);
            this.lFreeFlag = _is.Read(this.lFreeFlag, 16, false);
            this.iIsHEVCSupport = _is.Read(this.iIsHEVCSupport, 17, false);
            this.sRspFlvAntiCode = _is.Read(this.sRspFlvAntiCode, 18, false);
            this.iLiveRate = _is.Read(this.iLiveRate, 19, false);
            // The generic Read returns object, so its result is cast back to List<string>. The
            // current list, which may be null if it was never set, is passed as the fallback.
            this.vFlvIPList = (List<string>)_is.Read<List<string>>(this.vFlvIPList, 20, false);
            this.vP2pIPList = (List<string>)_is.Read<List<string>>(this.vP2pIPList, 21, false);
            this.sVodUri = _is.Read(this.sVodUri, 22, false);
            this.bResumeVod = _is.Read(this.bResumeVod, 23, false);
            this.bPriorityHardDecoder = _is.Read(this.bPriorityHardDecoder, 24, false);
            this.bVRStream = _is.Read(this.bVRStream, 25, false);
            this.TexType = _is.Read(this.TexType, 26, false);
            this.AngleType = _is.Read(this.AngleType, 27, false);
            this.vodStartTime = _is.Read(this.vodStartTime, 28, false);
            this.iHEVCBitRate = _is.Read(this.iHEVCBitRate, 29, false);
            this.bLiveVod = _is.Read(this.bLiveVod, 30, false);
            this.iCodecType = _is.Read(this.iCodecType, 31, false);
            this.sContext = _is.Read(this.sContext, 32, false);
            this.iIsUseZenterixStream = _is.Read(this.iIsUseZenterixStream, 33, false);
            this.iLoginMode = _is.Read(this.iLoginMode, 34, false);
            this.iGameId = _is.Read(this.iGameId, 35, false);
            this.iMinBuffer = _is.Read(this.iMinBuffer, 36, false);
            this.iJitterbufferHQMode = _is.Read(this.iJitterbufferHQMode, 37, false);
            this.iVodSpeed = _is.Read(this.iVodSpeed, 38, false);
            // The map at tag 39 and the VodStreamInfo list at tag 40 use the same
            // fallback-and-cast pattern as the string lists.
            this.mpExtArgs = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mpExtArgs, 39, false);
            this.vVodStreamInfo = (List<VodStreamInfo>)_is.Read<List<VodStreamInfo>>(this.vVodStreamInfo, 40, false);
            this.iUserBehavior = _is.Read(this.iUserBehavior, 41, false);
            this.iSituation = _is.Read(this.iSituation, 42, false);
            this.iScene = _is.Read(this.iScene, 43, false);
            this.iLastUserSelectBitRate = _is.Read(this.iLastUserSelectBitRate, 44, false);
            this.iDefaultBitRateFromServer = _is.Read(this.iDefaultBitRateFromServer, 45, false);
            this.iCompatibleFlag = _is.Read(this.iCompatibleFlag, 46, false);
            // Read last, mirroring its position as tag 47 in WriteTo.
            this.vLiveBitrate = (List<int>)_is.Read<List<int>>(this.vLiveBitrate, 47, false);
        }
        /// <summary>
        /// Builds a readable text dump rather than wire data. Each field is handed with its name to
        /// one JceDisplayer that wraps _os at depth _level, in tag order, with generic overloads
        /// for the lists and the map.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.lPid, "lPid");
            jceDisplayer.Display(this.lUid, "lUid");
            jceDisplayer.Display(this.lTid, "lTid");
            jceDisplayer.Display(this.lSid, "lSid");
            jceDisplayer.Display(this.sNick, "sNick");
            jceDisplayer.Display(this.sFlvUri, "sFlvUri");
            jceDisplayer.Display(this.iCurLine, "iCurLine");
            jceDisplayer.Display(this.bIsH265, "bIsH265");
            jceDisplayer.Display(this.iCurRate, "iCurRate");
            jceDisplayer.Display(this.sFlvUrlSuffix, "sFlvUrlSuffix");
            jceDisplayer.Display(this.sFlvAntiCode, "sFlvAntiCode");
            jceDisplayer.Display(this.sStreamName, "sStreamName");
            jceDisplayer.Display(this.iIsP2PSupport, "iIsP2PSupport");
            jceDisplayer.Display(this.sP2PUrl, "sP2PUrl");
            jceDisplayer.Display(this.sP2PUrlSuffix, "sP2PUrlSuffix");
            jceDisplayer.Display(this.sP2PAntiCode, "sP2PAntiCode");
            jceDisplayer.Display(this.lFreeFlag, "lFreeFlag");
            jceDisplayer.Display(this.iIsHEVCSupport, "iIsHEVCSupport");
            jceDisplayer.Display(this.sRspFlvAntiCode, "sRspFlvAntiCode");
            jceDisplayer.Display(this.iLiveRate, "iLiveRate");
            jceDisplayer.Display<string>(this.vFlvIPList, "vFlvIPList");
            jceDisplayer.Display<string>(this.vP2pIPList, "vP2pIPList");
            jceDisplayer.Display(this.sVodUri, "sVodUri");
            jceDisplayer.Display(this.bResumeVod, "bResumeVod");
            jceDisplayer.Display(this.bPriorityHardDecoder, "bPriorityHardDecoder");
            jceDisplayer.Display(this.bVRStream, "bVRStream");
            jceDisplayer.Display(this.TexType, "TexType");
            jceDisplayer.Display(this.AngleType, "AngleType");
            jceDisplayer.Display(this.vodStartTime, "vodStartTime");
            jceDisplayer.Display(this.iHEVCBitRate, "iHEVCBitRate");
            jceDisplayer.Display(this.bLiveVod, "bLiveVod");
            jceDisplayer.Display(this.iCodecType, "iCodecType");
            jceDisplayer.Display(this.sContext, "sContext");
            jceDisplayer.Display(this.iIsUseZenterixStream, "iIsUseZenterixStream");
            jceDisplayer.Display(this.iLoginMode, "iLoginMode");
            jceDisplayer.Display(this.iGameId, "iGameId");
            jceDisplayer.Display(this.iMinBuffer, "iMinBuffer");
            jceDisplayer.Display(this.iJitterbufferHQMode, "iJitterbufferHQMode");
            jceDisplayer.Display(this.iVodSpeed, "iVodSpeed");
            // The two type arguments select the key/value dictionary overload of Display.
            jceDisplayer.Display<string, string>(this.mpExtArgs, "mpExtArgs");
            jceDisplayer.Display<VodStreamInfo>(this.vVodStreamInfo, "vVodStreamInfo");
            jceDisplayer.Display(this.iUserBehavior, "iUserBehavior");
            jceDisplayer.Display(this.iSituation, "iSituation");
            jceDisplayer.Display(this.iScene, "iScene");
            jceDisplayer.Display(this.iLastUserSelectBitRate, "iLastUserSelectBitRate");
            jceDisplayer.Display(this.iDefaultBitRateFromServer, "iDefaultBitRateFromServer");
            jceDisplayer.Display(this.iCompatibleFlag, "iCompatibleFlag");
            jceDisplayer.Display<int>(this.vLiveBitrate, "vLiveBitrate");
        }
        /// <summary>
        /// Backing fields. Strings start as empty strings, and ints and longs start at 0 except
        /// where an initializer below says otherwise. These starting values are what a fresh
        /// instance serializes and what ReadFrom keeps for absent tags.
        /// </summary>
        private long _lPid;
        private long _lUid;
        private long _lTid;
        private long _lSid;
        private string _sNick = "";
        private string _sFlvUri = "";
        private int _iCurLine;
        private bool _bIsH265;
        private int _iCurRate;
        private string _sFlvUrlSuffix = "";
        private string _sFlvAntiCode = "";
        private string _sStreamName = "";
        private int _iIsP2PSupport;
        private string _sP2PUrl = "";
        private string _sP2PUrlSuffix = "";
        private string _sP2PAntiCode = "";
        private long _lFreeFlag;
        private int _iIsHEVCSupport;
        private string _sRspFlvAntiCode = "";
        private int _iLiveRate;
        private string _sVodUri = "";
        private bool _bResumeVod;
        /// <summary>
        /// The only bool field with a true initializer.
        /// </summary>
        private bool _bPriorityHardDecoder = true;
        private bool _bVRStream;
        private int _TexType;
        private int _AngleType;
        private long _vodStartTime;
        /// <summary>
        /// The -1 default is the value sent when no caller assigns one.
        /// </summary>
        private int _iHEVCBitRate = -1;
        private int _bLiveVod;
        private int _iCodecType;
        private string _sContext = "";
        private int _iIsUseZenterixStream;
        private int _iLoginMode;
        private int _iGameId;
        private int _iMinBuffer;
        private int _iJitterbufferHQMode;
        /// <summary>
        /// 100 is the starting value for tag 38.
        /// </summary>
        private int _iVodSpeed = 100;
        /// <summary>
        /// These five -1 defaults cover tags 41 to 45.
        /// </summary>
        private int _iUserBehavior = -1;
        private int _iSituation = -1;
        private int _iScene = -1;
        private int _iLastUserSelectBitRate = -1;
        private int _iDefaultBitRateFromServer = -1;
        private int _iCompatibleFlag;
    }
    /// <summary>
    /// TafPush
    /// <para> 公用协议,服务器推送给客户端的数据 </para>
    /// </summary>
    public sealed class TafPush : JceStruct
    {
        /// <summary>
        /// Tag 0, a long sent alongside the pushed payload. This class attaches no meaning to its
        /// value.
        /// </summary>
        public long iUri
        {
            get
            {
                return this._iUri;
            }
            set
            {
                this._iUri = value;
            }
        }
        /// <summary>
        /// Tag 1, raw bytes kept as List&lt;byte&gt;. It has no initializer, so it is null on a
        /// fresh object, and this class neither parses nor validates the bytes.
        /// </summary>
        public List<byte> vData { get; set; }
        /// <summary>
        /// Writes two fields only: iUri at tag 0, then vData at tag 1. Unlike the collection writes
        /// in StreamInfo, vData is passed without a cast.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }
        /// <summary>
        /// A missing tag leaves the current value in place. The byte list comes back through the
        /// generic Read and a cast.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iUri = _is.Read(this.iUri, 0, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 1, false);
        }
        /// <summary>
        /// Dumps iUri and then the byte list, each with its name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iUri, "iUri");
            jceDisplayer.Display<byte>(this.vData, "vData");
        }
        private long _iUri;
    }
    /// <summary>
    /// TafReq
    /// <para> 公用协议,请求协议 </para>
    /// </summary>
    public sealed class TafReq : JceStruct
    {
        /// <summary>
        /// Tag 0. TafReq and TafRsp share the same four fields, types and tags (iReqId 0, iReqMode
        /// 1, sFuncName 2, vData 3), so they encode identically.
        /// </summary>
        public int iReqId
        {
            get
            {
                return this._iReqId;
            }
            set
            {
                this._iReqId = value;
            }
        }
        /// <summary>
        /// Tag 1, an int that starts at 0.
        /// </summary>
        public int iReqMode
        {
            get
            {
                return this._iReqMode;
            }
            set
            {
                this._iReqMode = value;
            }
        }
        /// <summary>
        /// Tag 2, a string that starts empty. The class only carries it and never acts on its
        /// content.
        /// </summary>
        public string sFuncName
        {
            get
            {
                return this._sFuncName;
            }
            set
            {
                this._sFuncName = value;
            }
        }
        /// <summary>
        /// Tag 3, an opaque byte payload that is null until set or read.
        /// </summary>
        public List<byte> vData { get; set; }
        /// <summary>
        /// Fields are written in tag order, 0 to 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReqId, 0);
            _os.Write(this.iReqMode, 1);
            _os.Write(this.sFuncName, 2, true);
            _os.Write(this.vData, 3);
        }
        /// <summary>
        /// Each tag falls back to the current value when it is absent from the input.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            this.iReqMode = _is.Read(this.iReqMode, 1, false);
            this.sFuncName = _is.Read(this.sFuncName, 2, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 3, false);
        }
        /// <summary>
        /// Dumps the four fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iReqId, "iReqId");
            jceDisplayer.Display(this.iReqMode, "iReqMode");
            jceDisplayer.Display(this.sFuncName, "sFuncName");
            jceDisplayer.Display<byte>(this.vData, "vData");
        }
        private int _iReqId;
        private int _iReqMode;
        private string _sFuncName = "";
    }
    /// <summary>
    /// TafRsp
    /// <para> 公用协议,回复 </para>
    /// </summary>
    public sealed class TafRsp : JceStruct
    {
        /// <summary>
        /// Tag 0. It has the same type and tag as TafReq.iReqId.
        /// </summary>
        public int iReqId
        {
            get
            {
                return this._iReqId;
            }
            set
            {
                this._iReqId = value;
            }
        }
        /// <summary>
        /// Tag 1, an int that starts at 0.
        /// </summary>
        public int iReqMode
        {
            get
            {
                return this._iReqMode;
            }
            set
            {
                this._iReqMode = value;
            }
        }
        /// <summary>
        /// Tag 2, a string that starts empty.
        /// </summary>
        public string sFuncName
        {
            get
            {
                return this._sFuncName;
            }
            set
            {
                this._sFuncName = value;
            }
        }
        /// <summary>
        /// Tag 3, an opaque byte payload that is null until set or read.
        /// </summary>
        public List<byte> vData { get; set; }
        /// <summary>
        /// Matches TafReq.WriteTo tag for tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReqId, 0);
            _os.Write(this.iReqMode, 1);
            _os.Write(this.sFuncName, 2, true);
            _os.Write(this.vData, 3);
        }
        /// <summary>
        /// Absent tags keep the current values, as in TafReq.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iReqId = _is.Read(this.iReqId, 0, false);
            this.iReqMode = _is.Read(this.iReqMode, 1, false);
            this.sFuncName = _is.Read(this.sFuncName, 2, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 3, false);
        }
        /// <summary>
        /// Dumps the four fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iReqId, "iReqId");
            jceDisplayer.Display(this.iReqMode, "iReqMode");
            jceDisplayer.Display(this.sFuncName, "sFuncName");
            jceDisplayer.Display<byte>(this.vData, "vData");
        }
        private int _iReqId;
        private int _iReqMode;
        private string _sFuncName = "";
    }
    /// <summary>
    /// VideoAreaInfo
    /// <para> VideoArea的信息 </para>
    /// </summary>
    public sealed class VideoAreaInfo : JceStruct
    {
        /// <summary>
        /// Tag 0. iWidth and iHeight (tag 1) are plain ints that default to 0, with no check for
        /// negative values.
        /// </summary>
        public int iWidth
        {
            get
            {
                return this._iWidth;
            }
            set
            {
                this._iWidth = value;
            }
        }
        /// <summary>
        /// Tag 1, an int that defaults to 0.
        /// </summary>
        public int iHeight
        {
            get
            {
                return this._iHeight;
            }
            set
            {
                this._iHeight = value;
            }
        }
        /// <summary>
        /// Width goes at tag 0 and height at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);
        }
        /// <summary>
        /// A missing tag leaves the current dimension unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iWidth = _is.Read(this.iWidth, 0, false);
            this.iHeight = _is.Read(this.iHeight, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iWidth, "iWidth");
            jceDisplayer.Display(this.iHeight, "iHeight");
        }
        private int _iWidth;
        private int _iHeight;
    }
    /// <summary>
    /// VideoBufferReq
    /// <para> video 视窗下buffering的请求 </para>
    /// </summary>
    public sealed class VideoBufferReq : JceStruct
    {
        /// <summary>
        /// The single field, an int at tag 0, so the whole struct encodes just this value.
        /// </summary>
        public int iRet
        {
            get
            {
                return this._iRet;
            }
            set
            {
                this._iRet = value;
            }
        }
        /// <summary>
        /// Writes only tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iRet, "iRet");
        }
        private int _iRet;
    }
    /// <summary>
    /// VodStreamInfo
    /// <para> 回播流信息 </para>
    /// </summary>
    public sealed class VodStreamInfo : JceStruct
    {
        /// <summary>
        /// Tag 0. This struct's tags restart at 0 because it is encoded as a nested struct inside
        /// StreamInfo's tag 40 list.
        /// </summary>
        public string sFormat
        {
            get
            {
                return this._sFormat;
            }
            set
            {
                this._sFormat = value;
            }
        }
        /// <summary>
        /// Tag 1, a string that starts empty.
        /// </summary>
        public string sUrl
        {
            get
            {
                return this._sUrl;
            }
            set
            {
                this._sUrl = value;
            }
        }
        /// <summary>
        /// Tag 2, a string that starts empty.
        /// </summary>
        public string sM3u8
        {
            get
            {
                return this._sM3u8;
            }
            set
            {
                this._sM3u8 = value;
            }
        }
        /// <summary>
        /// Tag 3, a string that starts empty.
        /// </summary>
        public string sTs1Url
        {
            get
            {
                return this._sTs1Url;
            }
            set
            {
                this._sTs1Url = value;
            }
        }
        /// <summary>
        /// Tag 4. It is kept as a string rather than a number, so no parsing or range check happens
        /// here.
        /// </summary>
        public string sTs1Offset
        {
            get
            {
                return this._sTs1Offset;
            }
            set
            {
                this._sTs1Offset = value;
            }
        }
        /// <summary>
        /// Tag 5, the only numeric field in this struct.
        /// </summary>
        public int iBitrate
        {
            get
            {
                return this._iBitrate;
            }
            set
            {
                this._iBitrate = value;
            }
        }
        /// <summary>
        /// Tag 6. It is a lowercase-named string that follows the same property pattern as the
        /// others.
        /// </summary>
        public string codec
        {
            get
            {
                return this._codec;
            }
            set
            {
                this._codec = value;
            }
        }
        /// <summary>
        /// Tag 7, a map that is null until set or read. Unlike the strings, it has no empty
        /// default.
        /// </summary>
        public Dictionary<string, string> extParam { get; set; }
        /// <summary>
        /// Writes tags 0 to 7 in order, with the IDictionary cast selecting the map overload for
        /// extParam.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFormat, 0, true);
            _os.Write(this.sUrl, 1, true);
            _os.Write(this.sM3u8, 2, true);
            _os.Write(this.sTs1Url, 3, true);
            _os.Write(this.sTs1Offset, 4, true);
            _os.Write(this.iBitrate, 5);
            _os.Write(this.codec, 6, true);
            _os.Write((IDictionary)this.extParam, 7);
        }
        /// <summary>
        /// Absent tags keep their current values. The map is read through the generic Read and cast
        /// back.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sFormat = _is.Read(this.sFormat, 0, false);
            this.sUrl = _is.Read(this.sUrl, 1, false);
            this.sM3u8 = _is.Read(this.sM3u8, 2, false);
            this.sTs1Url = _is.Read(this.sTs1Url, 3, false);
            this.sTs1Offset = _is.Read(this.sTs1Offset, 4, false);
            this.iBitrate = _is.Read(this.iBitrate, 5, false);
            this.codec = _is.Read(this.codec, 6, false);
            this.extParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.extParam, 7, false);
        }
        /// <summary>
        /// Dumps the fields in tag order, with the map through the key/value overload.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sFormat, "sFormat");
            jceDisplayer.Display(this.sUrl, "sUrl");
            jceDisplayer.Display(this.sM3u8, "sM3u8");
            jceDisplayer.Display(this.sTs1Url, "sTs1Url");
            jceDisplayer.Display(this.sTs1Offset, "sTs1Offset");
            jceDisplayer.Display(this.iBitrate, "iBitrate");
            jceDisplayer.Display(this.codec, "codec");
            jceDisplayer.Display<string, string>(this.extParam, "extParam");
        }
        private string _sFormat = "";
        private string _sUrl = "";
        private string _sM3u8 = "";
        private string _sTs1Url = "";
        private string _sTs1Offset = "";
        private int _iBitrate;
        private string _codec = "";
    }
    /// <summary>
    /// VolumeNotice
    /// </summary>
    public sealed class VolumeNotice : JceStruct
    {
        /// <summary>
        /// The single int at tag 0, with no range check.
        /// </summary>
        public int iValue
        {
            get
            {
                return this._iValue;
            }
            set
            {
                this._iValue = value;
            }
        }
        /// <summary>
        /// Writes only tag 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iValue, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.iValue = _is.Read(this.iValue, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.iValue, "iValue");
        }
        private int _iValue;
    }
    /// <summary>
    /// WindowNotice
    /// </summary>
    public sealed class WindowNotice : JceStruct
    {
        /// <summary>
        /// Tag 0, a long that starts at 0.
        /// </summary>
        public long lMsg
        {
            get
            {
                return this._lMsg;
            }
            set
            {
                this._lMsg = value;
            }
        }
        /// <summary>
        /// Tag 1, a string that starts empty rather than null.
        /// </summary>
        public string sExit
        {
            get
            {
                return this._sExit;
            }
            set
            {
                this._sExit = value;
            }
        }
        /// <summary>
        /// Writes lMsg at tag 0, then sExit at tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMsg, 0);
            _os.Write(this.sExit, 1, true);
        }
        /// <summary>
        /// A missing tag leaves the current value in place.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lMsg = _is.Read(this.lMsg, 0, false);
            this.sExit = _is.Read(this.sExit, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.lMsg, "lMsg");
            jceDisplayer.Display(this.sExit, "sExit");
        }
        private long _lMsg;
        private string _sExit = "";
    }
}

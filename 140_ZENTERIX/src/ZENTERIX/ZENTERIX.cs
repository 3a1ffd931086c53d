/*
 * Defines request and response message pairs that the Wup.Jce library serializes. Each class
 * derives from JceStruct and overrides WriteTo, ReadFrom and Display. WriteTo pushes every
 * property into a JceOutputStream under a fixed integer tag, and ReadFrom pulls the same tags back
 * from a JceInputStream. Display prints each field by name through a JceDisplayer at the given
 * indent level. Every request class here carries a UserId in tId at tag 0, and the tag numbers are
 * the wire contract, so WriteTo and ReadFrom of one class must agree on each number. No class
 * shares state with another; each instance is a plain container filled by a caller or by ReadFrom.
 */
using System.Collections.Generic;
using System.Text;
using Wup;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Request with four tagged fields, 0 to 3: a UserId, the long lPid and two string-to-string
    /// dictionaries. tId and both dictionaries are auto-properties with no initializer, so they
    /// stay null until a caller sets them or ReadFrom assigns them.
    /// </summary>
    public sealed class GetPcLiveRoomGameHallReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Explicit backing field for lPid; as a long it starts at 0, so an unset lPid is written
        /// as 0.
        /// </summary>
        private long _lPid;
        public UserId tId{ get; set; }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public System.Collections.Generic.Dictionary<string, string> mpListContext{ get; set; }
        public System.Collections.Generic.Dictionary<string, string> mpExtInfo{ get; set; }
        /// <summary>
        /// Writes tags 0 to 3 in ascending order. The tag, not the position of the call, names each
        /// field for the reader, so renumbering here without the same change in ReadFrom would land
        /// values in the wrong properties.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(mpListContext, 2);
            _os.Write(mpExtInfo, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read call passes the property's current value, the tag and false for the
            // required flag. The object result is cast back to the property type, which is why
            // reference-typed fields need a cast and the long lPid does not.
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            // The existing dictionary, which may still be null, is handed to Read as the current
            // value for tag 2; the same pattern repeats for mpExtInfo at tag 3.
            mpListContext = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mpListContext, 2, false);
            mpExtInfo = (System.Collections.Generic.Dictionary<string, string>)_is.Read(mpExtInfo, 3, false);
        }

        /// <summary>
        /// Appends each field with its name to _os at indent _level, in the same order as the tags.
        /// This keeps the printed form aligned with the wire layout when comparing a dump against
        /// WriteTo.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(mpListContext, "mpListContext");
            _ds.Display(mpExtInfo, "mpExtInfo");
        }
    }
    /// <summary>
    /// Response holding five lists of module structs at tags 0 to 4, one list per module type. The
    /// property tGameModue keeps its spelling in the Display label, so any rename must also change
    /// the string literal to keep dumps matching.
    /// </summary>
    public sealed class GetPcLiveRoomGameHallRsp : Wup.Jce.JceStruct
    {
        public System.Collections.Generic.List<PcRoomGameModule> tGameModue{ get; set; }
        public System.Collections.Generic.List<PcRoomAccompanyModule> tAccompanyModule{ get; set; }
        public System.Collections.Generic.List<PcRoomMiniGameModule> tMiniGameModule{ get; set; }
        public System.Collections.Generic.List<PcRoomHandleGameModule> tHandleGameModule{ get; set; }
        public System.Collections.Generic.List<PcRoomMixGameRankModule> tRcmdRankModule{ get; set; }
        /// <summary>
        /// Each list goes out under its own tag. A null list is passed straight to the stream,
        /// because the class does no null check of its own.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tGameModue, 0);
            _os.Write(tAccompanyModule, 1);
            _os.Write(tMiniGameModule, 2);
            _os.Write(tHandleGameModule, 3);
            _os.Write(tRcmdRankModule, 4);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // All five reads pass false for the required flag, marking every tag as optional for
            // this response. Each result is cast to the matching generic List type before
            // assignment.
            tGameModue = (System.Collections.Generic.List<PcRoomGameModule>)_is.Read(tGameModue, 0, false);
            tAccompanyModule = (System.Collections.Generic.List<PcRoomAccompanyModule>)_is.Read(tAccompanyModule, 1, false);
            tMiniGameModule = (System.Collections.Generic.List<PcRoomMiniGameModule>)_is.Read(tMiniGameModule, 2, false);
            tHandleGameModule = (System.Collections.Generic.List<PcRoomHandleGameModule>)_is.Read(tHandleGameModule, 3, false);
            tRcmdRankModule = (System.Collections.Generic.List<PcRoomMixGameRankModule>)_is.Read(tRcmdRankModule, 4, false);
        }

        /// <summary>
        /// Labels are literal strings rather than derived from the properties, so they only stay in
        /// step with the property names by hand.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tGameModue, "tGameModue");
            _ds.Display(tAccompanyModule, "tAccompanyModule");
            _ds.Display(tMiniGameModule, "tMiniGameModule");
            _ds.Display(tHandleGameModule, "tHandleGameModule");
            _ds.Display(tRcmdRankModule, "tRcmdRankModule");
        }
    }
    /// <summary>
    /// Request carrying tId, iGameId and lPid. Tags are numbered per class: lPid sits at tag 2 here
    /// but at tag 1 in GetPcLiveRoomGameHallReq, so the two requests are not interchangeable on the
    /// wire.
    /// </summary>
    public sealed class GetPcLivingGameHallReq : Wup.Jce.JceStruct
    {
        private int _iGameId;
        private long _lPid;
        public UserId tId{ get; set; }
        public int iGameId{ get{ return _iGameId; } set {_iGameId = value;} }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        /// <summary>
        /// Tag 0 is tId, tag 1 is the int iGameId, and tag 2 is the long lPid.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iGameId, 1);
            _os.Write(lPid, 2);
        }
        /// <summary>
        /// The int and long overloads of Read return their value types directly, so only the UserId
        /// read needs a cast.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            iGameId = _is.Read(iGameId, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(lPid, "lPid");
        }
    }
    /// <summary>
    /// Response with a single nested PcLivingGameHall at tag 0. Its contents are serialized by that
    /// type's own WriteTo and ReadFrom.
    /// </summary>
    public sealed class GetPcLivingGameHallRsp : Wup.Jce.JceStruct
    {
        public PcLivingGameHall tGameHall{ get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tGameHall, 0);
        }
        /// <summary>
        /// With one optional tag, an empty stream leaves tGameHall as whatever value was passed in,
        /// which on a fresh instance is null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tGameHall = (PcLivingGameHall)_is.Read(tGameHall, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tGameHall, "tGameHall");
        }
    }
    /// <summary>
    /// Request carrying tId, lPid at tag 1 and iGid at tag 2. Both numbers are value types backed
    /// by explicit fields that start at 0.
    /// </summary>
    public sealed class GetRankTabListReq : Wup.Jce.JceStruct
    {
        private long _lPid;
        private int _iGid;
        public UserId tId{ get; set; }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public int iGid{ get{ return _iGid; } set {_iGid = value;} }
        /// <summary>
        /// Tags follow the declaration order of the properties, 0 through 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGid, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGid = _is.Read(iGid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGid, "iGid");
        }
    }
    /// <summary>
    /// Response carrying only a list of int at tag 0.
    /// </summary>
    public sealed class GetRankTabListRsp : Wup.Jce.JceStruct
    {
        public System.Collections.Generic.List<int> vRankId{ get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vRankId, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The cast to List<int> matches the generic Read overload's object result, as in the
            // other list fields of this file.
            vRankId = (System.Collections.Generic.List<int>)_is.Read(vRankId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vRankId, "vRankId");
        }
    }
    /// <summary>
    /// Request with tId at tag 0 and the long lUid at tag 1.
    /// </summary>
    public sealed class GetRelationReq : Wup.Jce.JceStruct
    {
        private long _lUid;
        public UserId tId{ get; set; }
        public long lUid{ get{ return _lUid; } set {_lUid = value;} }
        /// <summary>
        /// Two fields are written, so the reader must find lUid at tag 1 for the round trip to
        /// hold.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
        }
    }
    /// <summary>
    /// Response wrapping one RelationItem at tag 0.
    /// </summary>
    public sealed class GetRelationRsp : Wup.Jce.JceStruct
    {
        public RelationItem tItem{ get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tItem, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tItem = (RelationItem)_is.Read(tItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tItem, "tItem");
        }
    }
    /// <summary>
    /// Request carrying tId, lPid at tag 1 and iGameId at tag 2. This is the reverse of
    /// GetPcLivingGameHallReq, where iGameId is tag 1 and lPid tag 2, so a shared helper could not
    /// reuse one tag layout for both.
    /// </summary>
    public sealed class GetRevenueHourRankReq : Wup.Jce.JceStruct
    {
        private long _lPid;
        private int _iGameId;
        public UserId tId{ get; set; }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public int iGameId{ get{ return _iGameId; } set {_iGameId = value;} }
        /// <summary>
        /// Writes in tag order 0, 1, 2, matching ReadFrom below.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGameId, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGameId = _is.Read(iGameId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGameId, "iGameId");
        }
    }
    /// <summary>
    /// Response with twelve fields at tags 0 to 11. It mixes three lists of RevenueHourRankItem, a
    /// single RevenueHourRankItem, a RevenueActivityLevelItem and seven numeric values. The long
    /// and six ints are backed by explicit fields, so each reads 0 until set.
    /// </summary>
    public sealed class GetRevenueHourRankRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Numeric backing fields for the properties below. Their declaration order differs from
        /// the tag order, which is fixed only by the Write and Read calls.
        /// </summary>
        private long _lLessValue;
        private int _iRanking;
        private int _iRankingChange;
        private int _iPreHour;
        private int _iCurHour;
        private int _iShowScoreMode;
        private int _iShowIconMode;
        public System.Collections.Generic.List<RevenueHourRankItem> vRankItem{ get; set; }
        public RevenueHourRankItem tCurRankItem{ get; set; }
        public long lLessValue{ get{ return _lLessValue; } set {_lLessValue = value;} }
        public System.Collections.Generic.List<RevenueHourRankItem> vPreRankTop{ get; set; }
        public System.Collections.Generic.List<RevenueHourRankItem> vCurRankItem{ get; set; }
        public int iRanking{ get{ return _iRanking; } set {_iRanking = value;} }
        public int iRankingChange{ get{ return _iRankingChange; } set {_iRankingChange = value;} }
        public int iPreHour{ get{ return _iPreHour; } set {_iPreHour = value;} }
        public int iCurHour{ get{ return _iCurHour; } set {_iCurHour = value;} }
        public RevenueActivityLevelItem tCurLevelItem{ get; set; }
        public int iShowScoreMode{ get{ return _iShowScoreMode; } set {_iShowScoreMode = value;} }
        public int iShowIconMode{ get{ return _iShowIconMode; } set {_iShowIconMode = value;} }
        /// <summary>
        /// Tags run from 0 to 11 with no gap. A new field needs an unused number in WriteTo,
        /// ReadFrom and Display alike, and reusing one of 0 to 11 would collide with an existing
        /// field.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vRankItem, 0);
            // tCurRankItem at tag 1 is a single item, separate from the vCurRankItem list at tag
            // 4; both use the RevenueHourRankItem type, but their tags keep them apart.
            _os.Write(tCurRankItem, 1);
            _os.Write(lLessValue, 2);
            _os.Write(vPreRankTop, 3);
            _os.Write(vCurRankItem, 4);
            _os.Write(iRanking, 5);
            _os.Write(iRankingChange, 6);
            _os.Write(iPreHour, 7);
            _os.Write(iCurHour, 8);
            _os.Write(tCurLevelItem, 9);
            _os.Write(iShowScoreMode, 10);
            _os.Write(iShowIconMode, 11);
        }
        /// <summary>
        /// Every read is optional (false), and each is assigned back through its property setter.
        /// For the value-typed fields this stores into the backing field declared above.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vRankItem = (System.Collections.Generic.List<RevenueHourRankItem>)_is.Read(vRankItem, 0, false);
            tCurRankItem = (RevenueHourRankItem)_is.Read(tCurRankItem, 1, false);
            lLessValue = _is.Read(lLessValue, 2, false);
            vPreRankTop = (System.Collections.Generic.List<RevenueHourRankItem>)_is.Read(vPreRankTop, 3, false);
            vCurRankItem = (System.Collections.Generic.List<RevenueHourRankItem>)_is.Read(vCurRankItem, 4, false);
            iRanking = _is.Read(iRanking, 5, false);
            iRankingChange = _is.Read(iRankingChange, 6, false);
            iPreHour = _is.Read(iPreHour, 7, false);
            iCurHour = _is.Read(iCurHour, 8, false);
            // tCurLevelItem is the only field of type RevenueActivityLevelItem and sits at tag 9,
            // between the int iCurHour at 8 and iShowScoreMode at 10.
            tCurLevelItem = (RevenueActivityLevelItem)_is.Read(tCurLevelItem, 9, false);
            iShowScoreMode = _is.Read(iShowScoreMode, 10, false);
            iShowIconMode = _is.Read(iShowIconMode, 11, false);
        }

        /// <summary>
        /// Prints all twelve fields in tag order, with the nested items and lists delegated to
        /// JceDisplayer.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vRankItem, "vRankItem");
            _ds.Display(tCurRankItem, "tCurRankItem");
            _ds.Display(lLessValue, "lLessValue");
            _ds.Display(vPreRankTop, "vPreRankTop");
            _ds.Display(vCurRankItem, "vCurRankItem");
            _ds.Display(iRanking, "iRanking");
            _ds.Display(iRankingChange, "iRankingChange");
            _ds.Display(iPreHour, "iPreHour");
            _ds.Display(iCurHour, "iCurHour");
            _ds.Display(tCurLevelItem, "tCurLevelItem");
            _ds.Display(iShowScoreMode, "iShowScoreMode");
            _ds.Display(iShowIconMode, "iShowIconMode");
        }
    }
    /// <summary>
    /// Request pairing tId at tag 0 with an RMessageScene struct at tag 1.
    /// </summary>
    public sealed class GetRMessageListReq : Wup.Jce.JceStruct
    {
        public UserId tId{ get; set; }
        public RMessageScene tScene{ get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(tScene, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            // The RMessageScene is read as an object and cast. A fresh instance passes null as the
            // current value.
            tScene = (RMessageScene)_is.Read(tScene, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(tScene, "tScene");
        }
    }
    /// <summary>
    /// Response holding one list of RMessage at tag 0 under the name vReportedMessages.
    /// </summary>
    public sealed class GetRMessageListRsp : Wup.Jce.JceStruct
    {
        public System.Collections.Generic.List<RMessage> vReportedMessages{ get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vReportedMessages, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vReportedMessages = (System.Collections.Generic.List<RMessage>)_is.Read(vReportedMessages, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vReportedMessages, "vReportedMessages");
        }
    }
    /// <summary>
    /// Request with tId at tag 0 and lPid at tag 1, the same layout as GetShoppingRankPannelReq and
    /// GetStrollInfoByPresenterIdReq.
    /// </summary>
    public sealed class GetRunningGuardianFeedbackReq : Wup.Jce.JceStruct
    {
        private long _lPid;
        public UserId tId{ get; set; }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
    /// <summary>
    /// Response with a GFRspCode at tag 0, the long lNowTime at tag 1, a list of
    /// GuardianFeedbackInfo at tag 2 and two nested status structs at tags 3 and 4.
    /// </summary>
    public sealed class GetRunningGuardianFeedbackRsp : Wup.Jce.JceStruct
    {
        private long _lNowTime;
        public GFRspCode tCode{ get; set; }
        public long lNowTime{ get{ return _lNowTime; } set {_lNowTime = value;} }
        public System.Collections.Generic.List<GuardianFeedbackInfo> vGFInfo{ get; set; }
        public UsrGuardianBriefStatus tUsrGuardianBriefStatus{ get; set; }
        public GFRunningUIInfo tGFRunningUIInfo{ get; set; }
        /// <summary>
        /// tCode is written first at tag 0, ahead of the data fields.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tCode, 0);
            _os.Write(lNowTime, 1);
            _os.Write(vGFInfo, 2);
            _os.Write(tUsrGuardianBriefStatus, 3);
            _os.Write(tGFRunningUIInfo, 4);
        }
        /// <summary>
        /// Reference-typed fields are each cast to their struct or list type. lNowTime, a long,
        /// comes back through the typed overload and defaults to the value it held before the read.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tCode = (GFRspCode)_is.Read(tCode, 0, false);
            lNowTime = _is.Read(lNowTime, 1, false);
            vGFInfo = (System.Collections.Generic.List<GuardianFeedbackInfo>)_is.Read(vGFInfo, 2, false);
            tUsrGuardianBriefStatus = (UsrGuardianBriefStatus)_is.Read(tUsrGuardianBriefStatus, 3, false);
            tGFRunningUIInfo = (GFRunningUIInfo)_is.Read(tGFRunningUIInfo, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tCode, "tCode");
            _ds.Display(lNowTime, "lNowTime");
            _ds.Display(vGFInfo, "vGFInfo");
            _ds.Display(tUsrGuardianBriefStatus, "tUsrGuardianBriefStatus");
            _ds.Display(tGFRunningUIInfo, "tGFRunningUIInfo");
        }
    }
    /// <summary>
    /// Request with tId at tag 0, three int fields at tags 1 to 3 and the string sSgin at tag 4.
    /// </summary>
    public sealed class GetSequenceReq : Wup.Jce.JceStruct
    {
        private int _iSeqNum;
        private int _iFromType;
        private int _iBusinessType;
        public UserId tId{ get; set; }
        public int iSeqNum{ get{ return _iSeqNum; } set {_iSeqNum = value;} }
        public int iFromType{ get{ return _iFromType; } set {_iFromType = value;} }
        public int iBusinessType{ get{ return _iBusinessType; } set {_iBusinessType = value;} }
		/// <summary>
		/// The backing string starts as the empty string rather than null. WriteTo and Display
		/// therefore see a string value even when a caller never sets sSgin.
		/// </summary>
		private string _sSgin = "";
        public string sSgin{ get{ return _sSgin; } set {_sSgin = value;} }
        /// <summary>
        /// Numbers go through the two-argument Write, while the string at tag 4 uses the
        /// three-argument overload with true, as every string field in this file does.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iSeqNum, 1);
            _os.Write(iFromType, 2);
            _os.Write(iBusinessType, 3);
            _os.Write(sSgin, 4, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            iSeqNum = _is.Read(iSeqNum, 1, false);
            iFromType = _is.Read(iFromType, 2, false);
            iBusinessType = _is.Read(iBusinessType, 3, false);
            // sSgin passes its current value, initially the empty string, into Read for tag 4.
            sSgin = _is.Read(sSgin, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iSeqNum, "iSeqNum");
            _ds.Display(iFromType, "iFromType");
            _ds.Display(iBusinessType, "iBusinessType");
            _ds.Display(sSgin, "sSgin");
        }
    }
    /// <summary>
    /// Response with the int iRetCode at tag 0 and the string sSeq at tag 1. sSeq starts as the
    /// empty string.
    /// </summary>
    public sealed class GetSequenceRsp : Wup.Jce.JceStruct
    {
        private int _iRetCode;
		private string _sSeq = "";
        public int iRetCode{ get{ return _iRetCode; } set {_iRetCode = value;} }
        public string sSeq{ get{ return _sSeq; } set {_sSeq = value;} }
        /// <summary>
        /// The return code is tag 0 and the string tag 1; ReadFrom mirrors both numbers.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            _os.Write(sSeq, 1, true);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            sSeq = _is.Read(sSeq, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(sSeq, "sSeq");
        }
    }
    /// <summary>
    /// Request with tId at tag 0 and lPid at tag 1.
    /// </summary>
    public sealed class GetShoppingRankPannelReq : Wup.Jce.JceStruct
    {
        private long _lPid;
        public UserId tId{ get; set; }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
    /// <summary>
    /// Response pairing a ShoppingRankList at tag 0 with a UserShoppingRankScoreInfo at tag 1. Both
    /// are null on a fresh instance.
    /// </summary>
    public sealed class GetShoppingRankPannelRsp : Wup.Jce.JceStruct
    {
        public ShoppingRankList tRankList{ get; set; }
        public UserShoppingRankScoreInfo tUserInfo{ get; set; }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tRankList, 0);
            _os.Write(tUserInfo, 1);
        }
        /// <summary>
        /// Both reads are optional and cast to their nested types; each nested type reads its own
        /// fields.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tRankList = (ShoppingRankList)_is.Read(tRankList, 0, false);
            tUserInfo = (UserShoppingRankScoreInfo)_is.Read(tUserInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tRankList, "tRankList");
            _ds.Display(tUserInfo, "tUserInfo");
        }
    }
    /// <summary>
    /// Request with tId at tag 0 and lPid at tag 1.
    /// </summary>
    public sealed class GetStrollInfoByPresenterIdReq : Wup.Jce.JceStruct
    {
        private long _lPid;
        public UserId tId{ get; set; }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }
    /// <summary>
    /// Response with nine fields at tags 0 to 8: two strings, three longs, one int and two
    /// StrollItem structs. Both strings start as the empty string, and the numeric fields start at
    /// 0.
    /// </summary>
    public sealed class GetStrollInfoByPresenterIdRsp : Wup.Jce.JceStruct
    {
        private long _lPid;
        private long _lLiveId;
        private int _iStatus;
        private long _lBeginTime;
        private long _lEndTime;
		private string _sMessage = "";
		private string _sSessionId = "";
        /// <summary>
        /// Property order, not backing-field order, matches the tag numbers. sMessage leads at tag
        /// 0 even though the numeric backing fields are declared first.
        /// </summary>
        public string sMessage{ get{ return _sMessage; } set {_sMessage = value;} }
        public long lPid{ get{ return _lPid; } set {_lPid = value;} }
        public long lLiveId{ get{ return _lLiveId; } set {_lLiveId = value;} }
        public string sSessionId{ get{ return _sSessionId; } set {_sSessionId = value;} }
        public int iStatus{ get{ return _iStatus; } set {_iStatus = value;} }
        public long lBeginTime{ get{ return _lBeginTime; } set {_lBeginTime = value;} }
        public long lEndTime{ get{ return _lEndTime; } set {_lEndTime = value;} }
        public StrollItem tItemHome{ get; set; }
        public StrollItem tItemLatest{ get; set; }
        /// <summary>
        /// The two strings use the three-argument Write with true at tags 0 and 3; the other seven
        /// fields use the two-argument form.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(lPid, 1);
            _os.Write(lLiveId, 2);
            _os.Write(sSessionId, 3, true);
            _os.Write(iStatus, 4);
            _os.Write(lBeginTime, 5);
            _os.Write(lEndTime, 6);
            _os.Write(tItemHome, 7);
            _os.Write(tItemLatest, 8);
        }
        /// <summary>
        /// Reads tags 0 to 8 in the same order as WriteTo. tItemHome and tItemLatest share the
        /// StrollItem type and are told apart only by tags 7 and 8.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lLiveId = _is.Read(lLiveId, 2, false);
            sSessionId = _is.Read(sSessionId, 3, false);
            iStatus = _is.Read(iStatus, 4, false);
            lBeginTime = _is.Read(lBeginTime, 5, false);
            lEndTime = _is.Read(lEndTime, 6, false);
            tItemHome = (StrollItem)_is.Read(tItemHome, 7, false);
            tItemLatest = (StrollItem)_is.Read(tItemLatest, 8, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(lPid, "lPid");
            _ds.Display(lLiveId, "lLiveId");
            _ds.Display(sSessionId, "sSessionId");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lBeginTime, "lBeginTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(tItemHome, "tItemHome");
            _ds.Display(tItemLatest, "tItemLatest");
        }
    }
    /// <summary>
    /// Request with tId at tag 0 and the string sSessionId at tag 1. sSessionId starts as the empty
    /// string, so an unset value is still written as a string.
    /// </summary>
    public sealed class GetStrollInfoBySessionIdReq : Wup.Jce.JceStruct
    {
		private string _sSessionId = "";
        public UserId tId{ get; set; }
        public string sSessionId{ get{ return _sSessionId; } set {_sSessionId = value;} }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sSessionId, 1, true);
        }
        /// <summary>
        /// sSessionId passes its current value, initially the empty string, into Read for tag 1.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sSessionId = _is.Read(sSessionId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sSessionId, "sSessionId");
        }
    }
}

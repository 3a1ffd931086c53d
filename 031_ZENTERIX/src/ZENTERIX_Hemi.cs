/*
 * Defines message structs for the Wup.Jce tagged binary protocol. They cover game notices and
 * settlements, category and config lookups, resource lists, keyword suggestions, auditor queries,
 * room status and box panel data. Every class derives from JceStruct and overrides the same three
 * methods: WriteTo emits each field under a fixed numeric tag, ReadFrom pulls each field back by
 * that tag, and Display prints each field under its name through a JceDisplayer. Structs nest
 * inside one another, so GameNoticeInfoList carries GameNoticeInfo entries and those carry
 * GameUnitInfoV1 entries. No state is shared between instances, and each method touches only the
 * fields of its own object.
 */
namespace ZENTERIX
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Holds one game notice on tags 0 through 13: game id and status, the starter's uid and
    /// counters, name, description, start time, bet settings and the list of GameUnitInfoV1 units.
    /// Scalar backing fields start at 0 and strings at "", so a freshly built notice serializes
    /// defined values even if the caller sets nothing.
    /// </summary>
    public sealed class GameNoticeInfo : JceStruct
    {
        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
        private int _iGameStats = 0;
        public int iGameStats
        {
            get { return _iGameStats; }
            set { _iGameStats = value; }
        }
        private long _lGameStarterUid = 0L;
        public long lGameStarterUid
        {
            get { return _lGameStarterUid; }
            set { _lGameStarterUid = value; }
        }
        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }
        private long _lGameStarttime = 0L;
        public long lGameStarttime
        {
            get { return _lGameStarttime; }
            set { _lGameStarttime = value; }
        }
        private string _sGameDescription = "";
        public string sGameDescription
        {
            get { return _sGameDescription; }
            set { _sGameDescription = value; }
        }
        /// <summary>
        /// Unlike the scalar and string fields, this list has no initializer, so it is null until a
        /// caller assigns it or ReadFrom fills it.
        /// </summary>
        public List<GameUnitInfoV1> vGameUnitInfo { get; set; }
        private int _iStarterTotalGames = 0;
        public int iStarterTotalGames
        {
            get { return _iStarterTotalGames; }
            set { _iStarterTotalGames = value; }
        }
        private int _iStarterUncloseGames = 0;
        public int iStarterUncloseGames
        {
            get { return _iStarterUncloseGames; }
            set { _iStarterUncloseGames = value; }
        }
        private int _iStarterCreditValue = 0;
        public int iStarterCreditValue
        {
            get { return _iStarterCreditValue; }
            set { _iStarterCreditValue = value; }
        }
        private int _iExchangeCredit = 0;
        public int iExchangeCredit
        {
            get { return _iExchangeCredit; }
            set { _iExchangeCredit = value; }
        }
        private int _iBetType = 0;
        public int iBetType
        {
            get { return _iBetType; }
            set { _iBetType = value; }
        }
        /// <summary>
        /// The backing field and property are int, so tag 12 travels as an int whatever the prefix
        /// of the name.
        /// </summary>
        private int _lGameBetOffTime = 0;
        public int lGameBetOffTime
        {
            get { return _lGameBetOffTime; }
            set { _lGameBetOffTime = value; }
        }
        private int _iGameBetOffRetTime = 0;
        public int iGameBetOffRetTime
        {
            get { return _iGameBetOffRetTime; }
            set { _iGameBetOffRetTime = value; }
        }

        /// <summary>
        /// Tags run 0 to 13 in the same order as ReadFrom; the peer matches fields by tag number,
        /// not position, so renumbering any Write here without the matching Read (and the other
        /// side's code) makes values land in the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameId, 0);
            _os.Write(this.iGameStats, 1);
            _os.Write(this.lGameStarterUid, 2);
            // The string overload of Write takes an extra boolean argument here, unlike the int
            // and long overloads above it.
            _os.Write(this.sGameName, 3, false);
            _os.Write(this.lGameStarttime, 4);
            _os.Write(this.sGameDescription, 5, false);
            // The cast to object makes overload resolution choose the object-taking Write for the
            // list rather than a typed overload.
            _os.Write((object)this.vGameUnitInfo, 6);
            _os.Write(this.iStarterTotalGames, 7);
            _os.Write(this.iStarterUncloseGames, 8);
            _os.Write(this.iStarterCreditValue, 9);
            _os.Write(this.iExchangeCredit, 10);
            _os.Write(this.iBetType, 11);
            _os.Write(this.lGameBetOffTime, 12);
            _os.Write(this.iGameBetOffRetTime, 13);
        }

        /// <summary>
        /// Each Read gets the field's current value, its tag and false for the required flag, so
        /// tags are read as optional; for a tag the stream does not contain, the value handed in
        /// comes back unchanged. For example, if only tags 0 to 5 arrive, a fresh object keeps 0 in
        /// iStarterTotalGames through iGameBetOffRetTime.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameId = _is.Read(this.iGameId, 0, false);
            this.iGameStats = _is.Read(this.iGameStats, 1, false);
            this.lGameStarterUid = _is.Read(this.lGameStarterUid, 2, false);
            this.sGameName = _is.Read(this.sGameName, 3, false);
            this.lGameStarttime = _is.Read(this.lGameStarttime, 4, false);
            this.sGameDescription = _is.Read(this.sGameDescription, 5, false);
            // The object-returning Read is cast back to List<GameUnitInfoV1>; the element type on
            // the wire must match or the cast throws.
            this.vGameUnitInfo = (List<GameUnitInfoV1>)_is.Read(this.vGameUnitInfo, 6, false);
            this.iStarterTotalGames = _is.Read(this.iStarterTotalGames, 7, false);
            this.iStarterUncloseGames = _is.Read(this.iStarterUncloseGames, 8, false);
            this.iStarterCreditValue = _is.Read(this.iStarterCreditValue, 9, false);
            this.iExchangeCredit = _is.Read(this.iExchangeCredit, 10, false);
            this.iBetType = _is.Read(this.iBetType, 11, false);
            this.lGameBetOffTime = _is.Read(this.lGameBetOffTime, 12, false);
            this.iGameBetOffRetTime = _is.Read(this.iGameBetOffRetTime, 13, false);
        }

        /// <summary>
        /// Builds one JceDisplayer over the caller's StringBuilder and level, then appends the
        /// fields in tag order, each labelled with a literal copy of its property name that must be
        /// edited by hand if a property is renamed.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iGameId, "iGameId");
            _disp.Display(this.iGameStats, "iGameStats");
            _disp.Display(this.lGameStarterUid, "lGameStarterUid");
            _disp.Display(this.sGameName, "sGameName");
            _disp.Display(this.lGameStarttime, "lGameStarttime");
            _disp.Display(this.sGameDescription, "sGameDescription");
            _disp.Display(this.vGameUnitInfo, "vGameUnitInfo");
            _disp.Display(this.iStarterTotalGames, "iStarterTotalGames");
            _disp.Display(this.iStarterUncloseGames, "iStarterUncloseGames");
            _disp.Display(this.iStarterCreditValue, "iStarterCreditValue");
            _disp.Display(this.iExchangeCredit, "iExchangeCredit");
            _disp.Display(this.iBetType, "iBetType");
            _disp.Display(this.lGameBetOffTime, "lGameBetOffTime");
            _disp.Display(this.iGameBetOffRetTime, "iGameBetOffRetTime");
        }

    }
    /// <summary>
    /// Wraps a list of GameNoticeInfo on tag 0 so many notices travel in one message; each element
    /// writes and reads itself through its own overrides.
    /// </summary>
    public sealed class GameNoticeInfoList : JceStruct
    {
        public List<GameNoticeInfo> vGameNoticeInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Cast to object, as in GameNoticeInfo, to pick the general Write overload for the
            // list.
            _os.Write((object)this.vGameNoticeInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read as optional on tag 0; if the tag is absent the current list, null on a new
            // instance, is kept.
            this.vGameNoticeInfo = (List<GameNoticeInfo>)_is.Read(this.vGameNoticeInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.vGameNoticeInfo, "vGameNoticeInfo");
        }

    }
    /// <summary>
    /// Reports a settled game on tags 0 through 7: unit names, the winning unit id, bet and buy
    /// incomes, game time, the caller's bets as MyBetInfo items, the game id and a long bet income.
    /// </summary>
    public sealed class GameSettlementNotice : JceStruct
    {
        /// <summary>
        /// Both lists in this class start null and are only filled by assignment or by ReadFrom.
        /// </summary>
        public List<string> vGameUnitNames { get; set; }
        private int _iWinnerUnitId = 0;
        public int iWinnerUnitId
        {
            get { return _iWinnerUnitId; }
            set { _iWinnerUnitId = value; }
        }
        private int _iBetIncome = 0;
        public int iBetIncome
        {
            get { return _iBetIncome; }
            set { _iBetIncome = value; }
        }
        private int _iBuyIncome = 0;
        public int iBuyIncome
        {
            get { return _iBuyIncome; }
            set { _iBuyIncome = value; }
        }
        private long _lGameTime = 0L;
        public long lGameTime
        {
            get { return _lGameTime; }
            set { _lGameTime = value; }
        }
        public List<MyBetInfo> vMyInfoList { get; set; }
        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }
        /// <summary>
        /// This long travels on tag 7 and is independent of the int iBetIncome on tag 2; both are
        /// always written and read, so setting one does not change the other.
        /// </summary>
        private long _lBetIncome = 0;
        public long lBetIncome
        {
            get { return _lBetIncome; }
            set { _lBetIncome = value; }
        }

        /// <summary>
        /// Two lists go through the object overload on tags 0 and 5, while scalars use typed
        /// overloads; the tag sequence must stay in step with ReadFrom below.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vGameUnitNames, 0);
            _os.Write(this.iWinnerUnitId, 1);
            _os.Write(this.iBetIncome, 2);
            _os.Write(this.iBuyIncome, 3);
            _os.Write(this.lGameTime, 4);
            _os.Write((object)this.vMyInfoList, 5);
            _os.Write(this.iGameId, 6);
            _os.Write(this.lBetIncome, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Cast back to List<string>; the element type sent on tag 0 must be string for the
            // cast to succeed.
            this.vGameUnitNames = (List<string>)_is.Read(this.vGameUnitNames, 0, false);
            this.iWinnerUnitId = _is.Read(this.iWinnerUnitId, 1, false);
            this.iBetIncome = _is.Read(this.iBetIncome, 2, false);
            this.iBuyIncome = _is.Read(this.iBuyIncome, 3, false);
            this.lGameTime = _is.Read(this.lGameTime, 4, false);
            // Tag 5 is read back as a list of MyBetInfo, each element decoding itself through its
            // own ReadFrom.
            this.vMyInfoList = (List<MyBetInfo>)_is.Read(this.vMyInfoList, 5, false);
            this.iGameId = _is.Read(this.iGameId, 6, false);
            this.lBetIncome = _is.Read(this.lBetIncome, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.vGameUnitNames, "vGameUnitNames");
            _disp.Display(this.iWinnerUnitId, "iWinnerUnitId");
            _disp.Display(this.iBetIncome, "iBetIncome");
            _disp.Display(this.iBuyIncome, "iBuyIncome");
            _disp.Display(this.lGameTime, "lGameTime");
            _disp.Display(this.vMyInfoList, "vMyInfoList");
            _disp.Display(this.iGameId, "iGameId");
            _disp.Display(this.lBetIncome, "lBetIncome");
        }

    }
    /// <summary>
    /// Describes one unit in a game on tags 0 through 4: unit id, name, odds and two exchange
    /// amounts, one int on tag 3 and one long on tag 4, carried separately.
    /// </summary>
    public sealed class GameUnitInfoV1 : JceStruct
    {
        private int _iGameUnitId = 0;
        public int iGameUnitId
        {
            get { return _iGameUnitId; }
            set { _iGameUnitId = value; }
        }
        private string _sGameUnitName = "";
        public string sGameUnitName
        {
            get { return _sGameUnitName; }
            set { _sGameUnitName = value; }
        }
        private int _iBetOdds = 0;
        public int iBetOdds
        {
            get { return _iBetOdds; }
            set { _iBetOdds = value; }
        }
        private int _iBetExchangeAmount = 0;
        public int iBetExchangeAmount
        {
            get { return _iBetExchangeAmount; }
            set { _iBetExchangeAmount = value; }
        }
        private long _lBetExchangeAmount = 0L;
        public long lBetExchangeAmount
        {
            get { return _lBetExchangeAmount; }
            set { _lBetExchangeAmount = value; }
        }

        /// <summary>
        /// Tag order here is the contract with ReadFrom; GameNoticeInfo writes a list of these on
        /// its tag 6.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iGameUnitId, 0);
            _os.Write(this.sGameUnitName, 1, false);
            _os.Write(this.iBetOdds, 2);
            _os.Write(this.iBetExchangeAmount, 3);
            _os.Write(this.lBetExchangeAmount, 4);
        }

        /// <summary>
        /// Each field is optional on read, so a unit missing tag 4 keeps lBetExchangeAmount at its
        /// current value, 0 for a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iGameUnitId = _is.Read(this.iGameUnitId, 0, false);
            this.sGameUnitName = _is.Read(this.sGameUnitName, 1, false);
            this.iBetOdds = _is.Read(this.iBetOdds, 2, false);
            this.iBetExchangeAmount = _is.Read(this.iBetExchangeAmount, 3, false);
            this.lBetExchangeAmount = _is.Read(this.lBetExchangeAmount, 4, false);
        }

        /// <summary>
        /// Output order follows the tags, so nested units print in the same field order as they are
        /// encoded.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.iGameUnitId, "iGameUnitId");
            _disp.Display(this.sGameUnitName, "sGameUnitName");
            _disp.Display(this.iBetOdds, "iBetOdds");
            _disp.Display(this.iBetExchangeAmount, "iBetExchangeAmount");
            _disp.Display(this.lBetExchangeAmount, "lBetExchangeAmount");
        }

    }
    /// <summary>
    /// Request with a UserId on tag 0 and the string sMd5 on tag 1; the backing field is declared
    /// before the property it serves, but wire order is fixed by the tags in WriteTo, not by
    /// declaration order.
    /// </summary>
    public sealed class GetAllCategoryGameReq : JceStruct
    {
        private string _sMd5 = "";
        public UserId tId { get; set; }
        public string sMd5
        {
            get { return _sMd5; }
            set { _sMd5 = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to JceStruct picks the struct overload of Write, so the UserId encodes
            // itself as a nested struct on tag 0.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.sMd5, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The nested struct is read on tag 0 and cast back to UserId.
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.sMd5 = _is.Read(this.sMd5, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.sMd5, "sMd5");
        }

    }
    /// <summary>
    /// Response pairing a CategoryInfo list on tag 0 with an AllGameMd5Info struct on tag 1.
    /// </summary>
    public sealed class GetAllCategoryGameRsp : JceStruct
    {
        public List<CategoryInfo> vCategoryInfo { get; set; }
        public AllGameMd5Info tAllGameMd5Info { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The list goes through the object overload and the struct through the JceStruct
            // overload, chosen by the explicit casts.
            _os.Write((object)this.vCategoryInfo, 0);
            _os.Write((JceStruct)this.tAllGameMd5Info, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vCategoryInfo = (List<CategoryInfo>)_is.Read(this.vCategoryInfo, 0, false);
            // Tag 1 is cast back to AllGameMd5Info; on a new instance it stays null when absent.
            this.tAllGameMd5Info = (AllGameMd5Info)_is.Read(this.tAllGameMd5Info, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.vCategoryInfo, "vCategoryInfo");
            _disp.Display(this.tAllGameMd5Info, "tAllGameMd5Info");
        }

    }
    /// <summary>
    /// One resource entry: a URL string on tag 0 and a long time stamp on tag 1, used as the value
    /// type of the map in GetAppNobleResourceListRsp.
    /// </summary>
    public sealed class GetAppNobleResourceItem : JceStruct
    {
        private string _sFileURL = "";
        public string sFileURL
        {
            get { return _sFileURL; }
            set { _sFileURL = value; }
        }
        private long _lTimeStamp = 0L;
        public long lTimeStamp
        {
            get { return _lTimeStamp; }
            set { _lTimeStamp = value; }
        }

        /// <summary>
        /// String first, then the long, matching the tag order ReadFrom expects.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFileURL, 0, false);
            _os.Write(this.lTimeStamp, 1);
        }

        /// <summary>
        /// Both reads are optional, so a missing tag leaves "" or 0 on a fresh entry.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sFileURL = _is.Read(this.sFileURL, 0, false);
            this.lTimeStamp = _is.Read(this.lTimeStamp, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.sFileURL, "sFileURL");
            _disp.Display(this.lTimeStamp, "lTimeStamp");
        }

    }
    /// <summary>
    /// Request that carries only the caller's UserId on tag 0.
    /// </summary>
    public sealed class GetAppNobleResourceListReq : JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Cast to JceStruct so the UserId is written as a nested struct.
            _os.Write((JceStruct)this.tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
        }

    }
    /// <summary>
    /// Response mapping string keys to GetAppNobleResourceItem values on tag 0, plus a message
    /// string on tag 1.
    /// </summary>
    public sealed class GetAppNobleResourceListRsp : JceStruct
    {
        private string _sMessage = "";
        public Dictionary<string, GetAppNobleResourceItem> mResourceList { get; set; }
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to IDictionary selects the map overload of Write for the resource
            // dictionary.
            _os.Write((IDictionary)this.mResourceList, 0);
            _os.Write(this.sMessage, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The decoded map is cast back to Dictionary<string, GetAppNobleResourceItem>; keys on
            // the wire must decode as strings and values as items for this cast to hold.
            this.mResourceList = (Dictionary<string, GetAppNobleResourceItem>)_is.Read(this.mResourceList, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.mResourceList, "mResourceList");
            _disp.Display(this.sMessage, "sMessage");
        }

    }
    /// <summary>
    /// Request carrying a single keyword string on tag 0, defaulting to "".
    /// </summary>
    public sealed class GetAssociateKeyWordReq : JceStruct
    {
        private string _sKeyWord = "";
        public string sKeyWord
        {
            get { return _sKeyWord; }
            set { _sKeyWord = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The only field, written on tag 0; ReadFrom must use the same tag.
            _os.Write(this.sKeyWord, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sKeyWord = _is.Read(this.sKeyWord, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.sKeyWord, "sKeyWord");
        }

    }
    /// <summary>
    /// Response with two parallel forms of suggestions: plain strings on tag 0 and AssociateWord
    /// structs on tag 1.
    /// </summary>
    public sealed class GetAssociateKeyWordRsp : JceStruct
    {
        public List<string> vAssociateWords { get; set; }
        public List<AssociateWord> vAssociateWordWithType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Both lists go through the object overload; each starts null until assigned.
            _os.Write((object)this.vAssociateWords, 0);
            _os.Write((object)this.vAssociateWordWithType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each list is read as optional and cast back to its element type.
            this.vAssociateWords = (List<string>)_is.Read(this.vAssociateWords, 0, false);
            this.vAssociateWordWithType = (List<AssociateWord>)_is.Read(this.vAssociateWordWithType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.vAssociateWords, "vAssociateWords");
            _disp.Display(this.vAssociateWordWithType, "vAssociateWordWithType");
        }

    }
    /// <summary>
    /// Request with the caller's UserId on tag 0 and a presenter uid on tag 1.
    /// </summary>
    public sealed class GetAuditorListReq : JceStruct
    {
        private long _lPresenterUid = 0L;
        public UserId tId { get; set; }
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // UserId is written as a nested struct, then the long presenter uid.
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.lPresenterUid, "lPresenterUid");
        }

    }
    /// <summary>
    /// Response holding only a list of AuditorItem entries on tag 0.
    /// </summary>
    public sealed class GetAuditorListRsp : JceStruct
    {
        public List<AuditorItem> vAuditorItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vAuditorItem, 0);
        }

        /// <summary>
        /// Cast back to List&lt;AuditorItem&gt;; the list is kept as is when the tag is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vAuditorItem = (List<AuditorItem>)_is.Read(this.vAuditorItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.vAuditorItem, "vAuditorItem");
        }

    }
    /// <summary>
    /// Request with a UserId on tag 0 and three longs on tags 1 to 3; the field named lTid is a
    /// separate long and is not the UserId property tId.
    /// </summary>
    public sealed class GetAuditorRoleReq : JceStruct
    {
        private long _lPresenterUid = 0L;
        private long _lSubcid = 0L;
        private long _lTid = 0L;
        public UserId tId { get; set; }
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        public long lSubcid
        {
            get { return _lSubcid; }
            set { _lSubcid = value; }
        }
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        /// <summary>
        /// tId goes through the struct overload and the three longs follow in tag order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lPresenterUid, 1);
            _os.Write(this.lSubcid, 2);
            _os.Write(this.lTid, 3);
        }

        /// <summary>
        /// The three longs are read back by tag, so swapping two tag numbers would swap their
        /// values without any error.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
            this.lSubcid = _is.Read(this.lSubcid, 2, false);
            this.lTid = _is.Read(this.lTid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.lPresenterUid, "lPresenterUid");
            _disp.Display(this.lSubcid, "lSubcid");
            _disp.Display(this.lTid, "lTid");
        }

    }
    /// <summary>
    /// Request carrying the user's UserId on tag 0 and a long lPid on tag 1.
    /// </summary>
    public sealed class GetBoxPanelInfoReq : JceStruct
    {
        private long _lPid = 0L;
        public UserId tUserId { get; set; }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The property here is tUserId rather than tId, but it is still written as a nested
            // UserId struct on tag 0.
            _os.Write((JceStruct)this.tUserId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tUserId, "tUserId");
            _disp.Display(this.lPid, "lPid");
        }

    }
    /// <summary>
    /// Response on tags 0 through 10: a BoxScore, chip info, low and high gift lists, prize
    /// records, a URL string, lPid, a return code, a version, a flag and a second BoxScore.
    /// </summary>
    public sealed class GetBoxPanelInfoRsp : JceStruct
    {
        private string _sSuperGiftUrl = "";
        private long _lPid = 0L;
        private int _iRetCode = 0;
        private int _iVersion = 0;
        private int _iBoxFlag = 0;
        public BoxScore tScoreInfo { get; set; }
        public GiftChipInfo tChipInfo { get; set; }
        public List<GiftItemInfo> vLowGiftList { get; set; }
        public List<GiftItemInfo> vHighGiftList { get; set; }
        public List<PrizeRecord> vRecordList { get; set; }
        public string sSuperGiftUrl
        {
            get { return _sSuperGiftUrl; }
            set { _sSuperGiftUrl = value; }
        }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }
        public int iVersion
        {
            get { return _iVersion; }
            set { _iVersion = value; }
        }
        public int iBoxFlag
        {
            get { return _iBoxFlag; }
            set { _iBoxFlag = value; }
        }
        /// <summary>
        /// A second BoxScore, declared after the scalar properties, which travels on tag 10, apart
        /// from tScoreInfo on tag 0.
        /// </summary>
        public BoxScore tScoreInfo2 { get; set; }

        /// <summary>
        /// Structs, lists and scalars use their own overloads through the casts; tag order runs 0
        /// to 10 and must mirror ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tScoreInfo, 0);
            _os.Write((JceStruct)this.tChipInfo, 1);
            _os.Write((object)this.vLowGiftList, 2);
            _os.Write((object)this.vHighGiftList, 3);
            _os.Write((object)this.vRecordList, 4);
            _os.Write(this.sSuperGiftUrl, 5, false);
            _os.Write(this.lPid, 6);
            _os.Write(this.iRetCode, 7);
            _os.Write(this.iVersion, 8);
            _os.Write(this.iBoxFlag, 9);
            _os.Write((JceStruct)this.tScoreInfo2, 10);
        }

        /// <summary>
        /// The two BoxScore values are told apart only by tags 0 and 10, so changing either tag on
        /// one side makes the scores trade places on the other.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tScoreInfo = (BoxScore)_is.Read(this.tScoreInfo, 0, false);
            this.tChipInfo = (GiftChipInfo)_is.Read(this.tChipInfo, 1, false);
            this.vLowGiftList = (List<GiftItemInfo>)_is.Read(this.vLowGiftList, 2, false);
            this.vHighGiftList = (List<GiftItemInfo>)_is.Read(this.vHighGiftList, 3, false);
            this.vRecordList = (List<PrizeRecord>)_is.Read(this.vRecordList, 4, false);
            this.sSuperGiftUrl = _is.Read(this.sSuperGiftUrl, 5, false);
            this.lPid = _is.Read(this.lPid, 6, false);
            // iRetCode is only carried here; nothing in this class reads or acts on its value.
            this.iRetCode = _is.Read(this.iRetCode, 7, false);
            this.iVersion = _is.Read(this.iVersion, 8, false);
            this.iBoxFlag = _is.Read(this.iBoxFlag, 9, false);
            this.tScoreInfo2 = (BoxScore)_is.Read(this.tScoreInfo2, 10, false);
        }

        /// <summary>
        /// Prints the fields in tag order, including both BoxScore values under their own labels.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tScoreInfo, "tScoreInfo");
            _disp.Display(this.tChipInfo, "tChipInfo");
            _disp.Display(this.vLowGiftList, "vLowGiftList");
            _disp.Display(this.vHighGiftList, "vHighGiftList");
            _disp.Display(this.vRecordList, "vRecordList");
            _disp.Display(this.sSuperGiftUrl, "sSuperGiftUrl");
            _disp.Display(this.lPid, "lPid");
            _disp.Display(this.iRetCode, "iRetCode");
            _disp.Display(this.iVersion, "iVersion");
            _disp.Display(this.iBoxFlag, "iBoxFlag");
            _disp.Display(this.tScoreInfo2, "tScoreInfo2");
        }

    }
    /// <summary>
    /// Request with a UserId on tag 0 and a string-to-string map on tag 1.
    /// </summary>
    public sealed class GetConfigReq : JceStruct
    {
        public UserId tId { get; set; }
        public Dictionary<string, string> mpVariable { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            // The IDictionary cast selects the map overload of Write.
            _os.Write((IDictionary)this.mpVariable, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            // Cast back to Dictionary<string, string>; both keys and values must decode as
            // strings.
            this.mpVariable = (Dictionary<string, string>)_is.Read(this.mpVariable, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tId, "tId");
            _disp.Display(this.mpVariable, "mpVariable");
        }

    }
    /// <summary>
    /// Response holding two string-to-string maps, mpConfig on tag 0 and mpExperiment on tag 1.
    /// </summary>
    public sealed class GetConfigRsp : JceStruct
    {
        public Dictionary<string, string> mpConfig { get; set; }
        public Dictionary<string, string> mpExperiment { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Both maps go through the map overload chosen by the IDictionary cast.
            _os.Write((IDictionary)this.mpConfig, 0);
            _os.Write((IDictionary)this.mpExperiment, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each map is read as optional and stays at its current value, null on a new instance,
            // when its tag is missing.
            this.mpConfig = (Dictionary<string, string>)_is.Read(this.mpConfig, 0, false);
            this.mpExperiment = (Dictionary<string, string>)_is.Read(this.mpExperiment, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.mpConfig, "mpConfig");
            _disp.Display(this.mpExperiment, "mpExperiment");
        }

    }
    /// <summary>
    /// Request carrying the user's UserId on tag 0 and a long lPid on tag 1.
    /// </summary>
    public sealed class GetCurCheckRoomStatusReq : JceStruct
    {
        private long _lPid = 0L;
        public UserId tUserId { get; set; }
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// Same layout as GetBoxPanelInfoReq: a nested UserId struct, then the long on tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tUserId, 0);
            _os.Write(this.lPid, 1);
        }

        /// <summary>
        /// Both fields are read as optional by tag, so a message lacking tag 1 keeps lPid at its
        /// current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read(this.tUserId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _disp = new JceDisplayer(_os, _level);
            _disp.Display(this.tUserId, "tUserId");
            _disp.Display(this.lPid, "lPid");
        }

    }
}

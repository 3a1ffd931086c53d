/*
 * Holds JCE-serializable records for a user level lookup and for tag and interaction cards:
 * GetUserLevelInfoReq wraps a UserId, GetUserLevelInfoRsp returns a UserProfile with experience
 * counters, and ACInteractData nests an ACPCMasterGameInfo at tag 2. Each type writes fields under
 * fixed tags in WriteTo, reads the same tags in ReadFrom, and prints them through JceDisplayer.
 * Every ReadFrom call here passes false as its last argument, so fields are optional on decode and
 * a missing tag leaves the current value: an empty string, zero, or null for uninitialized struct
 * and dictionary properties.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using Wup;
namespace ZENTERIX
{
    /// <summary>
    /// Request carrying one nested UserId at tag 0; tId stays null until assigned.
    /// </summary>
    public sealed class GetUserLevelInfoReq : JceStruct
    {
        public UserId tId { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId is passed in as the default, so a stream without tag 0 leaves it
            // unchanged.
            this.tId = (UserId)_is.Read<UserId>(tId, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
        }
        public GetUserLevelInfoReq() { }
    }
    /// <summary>
    /// Response pairing a UserProfile at tag 0 with four long counters at tags 1 to 4.
    /// </summary>
    public sealed class GetUserLevelInfoRsp : JceStruct
    {
        public UserProfile tUserProfile { get; set; }
        /// <summary>
        /// These long backing fields have no initializer and start at 0.
        /// </summary>
        long _lCurrLevelExp; public long lCurrLevelExp { get { return _lCurrLevelExp; } set { _lCurrLevelExp = value; } }
        long _lNextLevelExp; public long lNextLevelExp { get { return _lNextLevelExp; } set { _lNextLevelExp = value; } }
        long _lDailyIncExp; public long lDailyIncExp { get { return _lDailyIncExp; } set { _lDailyIncExp = value; } }
        long _lNext2LevelExp; public long lNext2LevelExp { get { return _lNext2LevelExp; } set { _lNext2LevelExp = value; } }
        /// <summary>
        /// Numeric fields use the two-argument Write overload, without the extra boolean that the
        /// string writes in this file pass.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUserProfile, 0);
            _os.Write(this.lCurrLevelExp, 1);
            _os.Write(this.lNextLevelExp, 2);
            _os.Write(this.lDailyIncExp, 3);
            _os.Write(this.lNext2LevelExp, 4);
        }
        /// <summary>
        /// For example, a stream carrying only tags 0 and 1 sets tUserProfile and lCurrLevelExp and
        /// leaves the other three counters at their prior values, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserProfile = (UserProfile)_is.Read<UserProfile>(tUserProfile, 0, false);
            this.lCurrLevelExp = _is.Read(this.lCurrLevelExp, 1, false);
            this.lNextLevelExp = _is.Read(this.lNextLevelExp, 2, false);
            this.lDailyIncExp = _is.Read(this.lDailyIncExp, 3, false);
            this.lNext2LevelExp = _is.Read(this.lNext2LevelExp, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserProfile>(this.tUserProfile, "tUserProfile");
            _ds.Display(this.lCurrLevelExp, "lCurrLevelExp");
            _ds.Display(this.lNextLevelExp, "lNextLevelExp");
            _ds.Display(this.lDailyIncExp, "lDailyIncExp");
            _ds.Display(this.lNext2LevelExp, "lNext2LevelExp");
        }
        public GetUserLevelInfoRsp() { }
    }
    /// <summary>
    /// Tag record: id, int show type, detail type, name, icon and image strings at tags 0 to 5,
    /// plus a string-to-string map at tag 6.
    /// </summary>
    public sealed class ACCommonMasterTag : JceStruct
    {
        public string sId { get { return _sId; } set { _sId = value; } }
        private string _sId = "";
        int _iShowType; public int iShowType { get { return _iShowType; } set { _iShowType = value; } }
        public string sDetailType { get { return _sDetailType; } set { _sDetailType = value; } }
        private string _sDetailType = "";
        public string sName { get { return _sName; } set { _sName = value; } }
        private string _sName = "";
        public string sIconUrl { get { return _sIconUrl; } set { _sIconUrl = value; } }
        private string _sIconUrl = "";
        public string sImageUrl { get { return _sImageUrl; } set { _sImageUrl = value; } }
        private string _sImageUrl = "";
        /// <summary>
        /// mpExtra has no initializer, so it is null on a fresh instance and stays null after a
        /// ReadFrom whose stream lacks tag 6.
        /// </summary>
        public Dictionary<string, string> mpExtra { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0, true);
            _os.Write(this.iShowType, 1);
            _os.Write(this.sDetailType, 2, true);
            _os.Write(this.sName, 3, true);
            _os.Write(this.sIconUrl, 4, true);
            _os.Write(this.sImageUrl, 5, true);
            // The cast to the non-generic IDictionary steers the call to the dictionary overload
            // of Write.
            _os.Write((System.Collections.IDictionary)this.mpExtra, 6);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.iShowType = _is.Read(this.iShowType, 1, false);
            this.sDetailType = _is.Read(this.sDetailType, 2, false);
            this.sName = _is.Read(this.sName, 3, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 4, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 5, false);
            // The current mpExtra is passed as the default, and the result is cast back to the
            // concrete Dictionary type the property holds.
            this.mpExtra = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(mpExtra, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sId, "sId");
            _ds.Display(this.iShowType, "iShowType");
            _ds.Display(this.sDetailType, "sDetailType");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.sImageUrl, "sImageUrl");
            _ds.Display<string, string>(this.mpExtra, "mpExtra");
        }
        public ACCommonMasterTag() { }
    }
    /// <summary>
    /// Interaction card: avatar and nickname strings at tags 0 and 1, a nested ACPCMasterGameInfo
    /// at tag 2, then description and button text at tags 3 and 4.
    /// </summary>
    public sealed class ACInteractData : JceStruct
    {
        public string sAvatar { get { return _sAvatar; } set { _sAvatar = value; } }
        private string _sAvatar = "";
        public string sNickName { get { return _sNickName; } set { _sNickName = value; } }
        private string _sNickName = "";
        public ACPCMasterGameInfo tGameInfo { get; set; }
        public string sDesc { get { return _sDesc; } set { _sDesc = value; } }
        private string _sDesc = "";
        public string sButton { get { return _sButton; } set { _sButton = value; } }
        private string _sButton = "";
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAvatar, 0, true);
            _os.Write(this.sNickName, 1, true);
            // Each field keeps its tag; renumbering tags 3 and 4 to fit a new field would break
            // decoding against a peer that still uses the old numbers.
            _os.Write((JceStruct)tGameInfo, 2);
            _os.Write(this.sDesc, 3, true);
            _os.Write(this.sButton, 4, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sAvatar = _is.Read(this.sAvatar, 0, false);
            this.sNickName = _is.Read(this.sNickName, 1, false);
            // tGameInfo is null on a fresh instance and stays so when tag 2 is absent from the
            // stream.
            this.tGameInfo = (ACPCMasterGameInfo)_is.Read<ACPCMasterGameInfo>(tGameInfo, 2, false);
            this.sDesc = _is.Read(this.sDesc, 3, false);
            this.sButton = _is.Read(this.sButton, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sAvatar, "sAvatar");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display<ACPCMasterGameInfo>(this.tGameInfo, "tGameInfo");
            _ds.Display(this.sDesc, "sDesc");
            _ds.Display(this.sButton, "sButton");
        }
        public ACInteractData() { }
    }
    /// <summary>
    /// Game info nested inside ACInteractData: a long uid at tag 0, an int game id at tag 1, and
    /// skill name and icon strings at tags 2 and 3.
    /// </summary>
    public sealed class ACPCMasterGameInfo : JceStruct
    {
        long _lUid; public long lUid { get { return _lUid; } set { _lUid = value; } }
        int _iGameId; public int iGameId { get { return _iGameId; } set { _iGameId = value; } }
        public string sSkillName { get { return _sSkillName; } set { _sSkillName = value; } }
        private string _sSkillName = "";
        public string sSkillIcon { get { return _sSkillIcon; } set { _sSkillIcon = value; } }
        private string _sSkillIcon = "";
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iGameId, 1);
            _os.Write(this.sSkillName, 2, true);
            _os.Write(this.sSkillIcon, 3, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Both numeric reads pass the current values as defaults, so missing tags leave 0 on a
            // new instance.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
            this.sSkillName = _is.Read(this.sSkillName, 2, false);
            this.sSkillIcon = _is.Read(this.sSkillIcon, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.sSkillName, "sSkillName");
            _ds.Display(this.sSkillIcon, "sSkillIcon");
        }
        public ACPCMasterGameInfo() { }
    }
}

/*
 * Declares four JCE messages: a request carrying a UserId struct and a presenter uid, and a
 * response wrapping one notice struct. The other two are a profile that nests a UserBase and a
 * list of skill details, and the skill detail itself, which pairs two profile structs with a jump
 * string. Serialization recurses from parent to child structs, every read is optional, and nested
 * struct fields start as null.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class AccompanyDispatchOrderStatReq : JceStruct
    {
        /// <summary>
        /// Starts null; ReadFrom replaces it only when tag 0 is present in the stream.
        /// </summary>
        public UserId tId { get; set; } = null;

        private long _lPresenterUid = 0;
        public long lPresenterUid 
        { 
            get { return _lPresenterUid; } 
            set { _lPresenterUid = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPresenterUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The generic form names UserId, so tag 0 is decoded as that struct type.
            tId = _is.Read<UserId>(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }
    }
    
    public sealed class AccompanyDispatchOrderStatRsp : JceStruct
    {
        /// <summary>
        /// The response body is just this struct at tag 0, and it stays null if the stream lacks
        /// that tag.
        /// </summary>
        public AccompanyRoomDispatchOrderNotice tNotice { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tNotice, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tNotice = _is.Read<AccompanyRoomDispatchOrderNotice>(tNotice, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tNotice, "tNotice");
        }
    }

    public sealed class AccompanyMasterProfile : JceStruct
    {
        public UserBase tUserBase { get; set; } = null;

        private string _sSignChannel = "";
        public string sSignChannel 
        { 
            get { return _sSignChannel; } 
            set { _sSignChannel = value;} 
        }

        private string _sSignChannelName = "";
        public string sSignChannelName 
        { 
            get { return _sSignChannelName; } 
            set { _sSignChannelName = value;} 
        }
        /// <summary>
        /// Defaults to null, so a profile built in code has no skill list until one is assigned or
        /// read.
        /// </summary>
        public List<AccompanyMasterSkillDetail> vSkill { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserBase, 0);
            _os.Write(sSignChannel, 1, true);
            _os.Write(sSignChannelName, 2, true);
            // Casting to object makes overload resolution choose the object-typed Write overload
            // for the list at tag 3.
            _os.Write((object)vSkill, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserBase = _is.Read<UserBase>(tUserBase, 0, false);
            sSignChannel = _is.Read(sSignChannel, 1, false);
            sSignChannelName = _is.Read(sSignChannelName, 2, false);
            // Decodes tag 3 as a list of skill details. Each element is itself a struct holding
            // two nested structs and a string.
            vSkill = _is.Read<List<AccompanyMasterSkillDetail>>(vSkill, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserBase, "tUserBase");
            _ds.Display(sSignChannel, "sSignChannel");
            _ds.Display(sSignChannelName, "sSignChannelName");
            _ds.Display(vSkill, "vSkill");
        }
    }

    public sealed class AccompanyMasterSkillDetail : JceStruct
    {
        /// <summary>
        /// tBase and tStat are separate nested structs at tags 0 and 1, and both start null.
        /// </summary>
        public AccompanySkillProfile tBase { get; set; } = null;
        public AccompanyMasterSkillProfile tStat { get; set; } = null;

        private string _sJump = "";
        public string sJump 
        { 
            get { return _sJump; } 
            set { _sJump = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tBase, 0);
            _os.Write(tStat, 1);
            // sJump is the only scalar here and the only field that starts non-null, as an empty
            // string.
            _os.Write(sJump, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tBase = _is.Read<AccompanySkillProfile>(tBase, 0, false);
            tStat = _is.Read<AccompanyMasterSkillProfile>(tStat, 1, false);
            sJump = _is.Read(sJump, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tBase, "tBase");
            _ds.Display(tStat, "tStat");
            _ds.Display(sJump, "sJump");
        }
    }
}

/*
 * Holds a master's uid, nickname, avatar, skill details, gender code, tag list, customer count,
 * and voice intro URL and value, and maps them to JCE tags 0 through 11. WriteTo and ReadFrom use
 * the same tag for each property. The list of ACCommonMasterTag entries at tag 8 is nested through
 * each element's own encoding, and Display prints all values by name.
 */
namespace ZENTERIX
{
    public sealed class MsgAccompanyOfficialServiceRcmdMaster : Wup.Jce.JceStruct
    {
        private long _lUid;
        private string _sNickName = "";
        private string _sAvatar = "";
        private int _iSkillId;
        private string _sSkillName = "";
        private string _sSkillIcon = "";
        /// <summary>
        /// sSkillLevel is kept as a string, not a number, so it is written and read with the string
        /// overloads at tag 6.
        /// </summary>
        private string _sSkillLevel = "";
        /// <summary>
        /// iGender is a plain int code; no value is mapped or checked here.
        /// </summary>
        private int _iGender;
        /// <summary>
        /// iCustomerCount is an int, so it cannot exceed int.MaxValue (2147483647); it is stored
        /// unchanged at tag 9.
        /// </summary>
        private int _iCustomerCount;
        private string _sVoiceIntroUrl = "";
        /// <summary>
        /// iVoiceIntroSeconds is an int at tag 11, set and read separately from sVoiceIntroUrl;
        /// nothing here checks that both are present together.
        /// </summary>
        private int _iVoiceIntroSeconds;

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

        public string sNickName
        {
          get
          {
            return this._sNickName;
          }
          set
          {
            this._sNickName = value;
          }
        }

        public string sAvatar
        {
          get
          {
            return this._sAvatar;
          }
          set
          {
            this._sAvatar = value;
          }
        }

        public int iSkillId
        {
          get
          {
            return this._iSkillId;
          }
          set
          {
            this._iSkillId = value;
          }
        }

        public string sSkillName
        {
          get
          {
            return this._sSkillName;
          }
          set
          {
            this._sSkillName = value;
          }
        }

        public string sSkillIcon
        {
          get
          {
            return this._sSkillIcon;
          }
          set
          {
            this._sSkillIcon = value;
          }
        }

        public string sSkillLevel
        {
          get
          {
            return this._sSkillLevel;
          }
          set
          {
            this._sSkillLevel = value;
          }
        }

        public int iGender
        {
          get
          {
            return this._iGender;
          }
          set
          {
            this._iGender = value;
          }
        }

        /// <summary>
        /// vTag is a list of ACCommonMasterTag with no initializer, so it is null until it is
        /// assigned or read from tag 8.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.ACCommonMasterTag> vTag { get; set; }

        public int iCustomerCount
        {
          get
          {
            return this._iCustomerCount;
          }
          set
          {
            this._iCustomerCount = value;
          }
        }

        public string sVoiceIntroUrl
        {
          get
          {
            return this._sVoiceIntroUrl;
          }
          set
          {
            this._sVoiceIntroUrl = value;
          }
        }

        public int iVoiceIntroSeconds
        {
          get
          {
            return this._iVoiceIntroSeconds;
          }
          set
          {
            this._iVoiceIntroSeconds = value;
          }
        }

        /// <summary>
        /// Writes tags 0 through 11 in order; the property behind each tag must stay the same as in
        /// ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.lUid, 0);
          _os.Write(this.sNickName, 1, false);
          _os.Write(this.sAvatar, 2, false);
          _os.Write(this.iSkillId, 3);
          _os.Write(this.sSkillName, 4, false);
          _os.Write(this.sSkillIcon, 5, false);
          _os.Write(this.sSkillLevel, 6, false);
          _os.Write(this.iGender, 7);
          // The object cast sends the list to the general overload, which encodes each
          // ACCommonMasterTag element under tag 8.
          _os.Write((object)this.vTag, 8);
          _os.Write(this.iCustomerCount, 9);
          _os.Write(this.sVoiceIntroUrl, 10, false);
          _os.Write(this.iVoiceIntroSeconds, 11);
        }

        /// <summary>
        /// Every Read passes the current value as the fallback for a missing tag. For example,
        /// input holding only tags 0 and 1 updates lUid and sNickName and leaves vTag null on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.lUid = _is.Read(this.lUid, 0, false);
          this.sNickName = _is.Read(this.sNickName, 1, false);
          this.sAvatar = _is.Read(this.sAvatar, 2, false);
          this.iSkillId = _is.Read(this.iSkillId, 3, false);
          this.sSkillName = _is.Read(this.sSkillName, 4, false);
          this.sSkillIcon = _is.Read(this.sSkillIcon, 5, false);
          this.sSkillLevel = _is.Read(this.sSkillLevel, 6, false);
          this.iGender = _is.Read(this.iGender, 7, false);
          // The generic Read is typed with the list of ACCommonMasterTag so the reader knows which
          // element type to build; the result is cast back before it is assigned.
          this.vTag = (System.Collections.Generic.List<ZENTERIX.ACCommonMasterTag>)_is.Read<System.Collections.Generic.List<ZENTERIX.ACCommonMasterTag>>(this.vTag, 8, false);
          this.iCustomerCount = _is.Read(this.iCustomerCount, 9, false);
          this.sVoiceIntroUrl = _is.Read(this.sVoiceIntroUrl, 10, false);
          this.iVoiceIntroSeconds = _is.Read(this.iVoiceIntroSeconds, 11, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.lUid, "lUid");
          b.Display(this.sNickName, "sNickName");
          b.Display(this.sAvatar, "sAvatar");
          b.Display(this.iSkillId, "iSkillId");
          b.Display(this.sSkillName, "sSkillName");
          b.Display(this.sSkillIcon, "sSkillIcon");
          b.Display(this.sSkillLevel, "sSkillLevel");
          b.Display(this.iGender, "iGender");
          b.Display<ZENTERIX.ACCommonMasterTag>(this.vTag, "vTag");
          b.Display(this.iCustomerCount, "iCustomerCount");
          b.Display(this.sVoiceIntroUrl, "sVoiceIntroUrl");
          b.Display(this.iVoiceIntroSeconds, "iVoiceIntroSeconds");
        }

        /// <summary>
        /// The constructor is empty; strings start as "", numbers as 0 and vTag as null.
        /// </summary>
        public MsgAccompanyOfficialServiceRcmdMaster()
        {
        }
    }
}

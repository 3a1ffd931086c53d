/*
 * Describes one list entry as a flat Jce struct of fifteen members. They are lMasterUid, sNick,
 * sAvatarUrl, iSkillId, sSkillName, iOrderCount, iPrice, iGender, sSkillLevel, sVoiceIntro,
 * vDecorations, sUnit, iVoiceLength, sMasterSkipUrl and iIsLive. WriteTo emits them in ascending
 * tag order, ReadFrom reads the same tags into the same members, and Display prints them in that
 * order. Tags run 0 to 12 and then 14 and 15. None of the three methods uses tag 13, so a new
 * member must take a tag that neither side already uses.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MasterListItem.
    /// </summary>
    public sealed class MasterListItem : JceStruct
    {
        public MasterListItem()
        {
        }

        /// <summary>
        /// lMasterUid is the only long among the members. It goes out first, under tag 0.
        /// </summary>
        private long _lMasterUid;
        /// <summary>
        /// Gets or sets member lMasterUid.
        /// </summary>
        public long lMasterUid
        {
            get
            {
                return _lMasterUid;
            }
            set
            {
                _lMasterUid = value;
            }
        }

        /// <summary>
        /// Every string member of this class starts as an empty string, so none of them is null on
        /// a new instance. vDecorations has no initializer and is null until set.
        /// </summary>
        private string _sNick = "";
        /// <summary>
        /// Gets or sets member sNick.
        /// </summary>
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }

        private string _sAvatarUrl = "";
        /// <summary>
        /// Gets or sets member sAvatarUrl.
        /// </summary>
        public string sAvatarUrl
        {
            get
            {
                return _sAvatarUrl;
            }
            set
            {
                _sAvatarUrl = value;
            }
        }

        private int _iSkillId;
        /// <summary>
        /// Gets or sets member iSkillId.
        /// </summary>
        public int iSkillId
        {
            get
            {
                return _iSkillId;
            }
            set
            {
                _iSkillId = value;
            }
        }

        private string _sSkillName = "";
        /// <summary>
        /// Gets or sets member sSkillName.
        /// </summary>
        public string sSkillName
        {
            get
            {
                return _sSkillName;
            }
            set
            {
                _sSkillName = value;
            }
        }

        private int _iOrderCount;
        /// <summary>
        /// Gets or sets member iOrderCount.
        /// </summary>
        public int iOrderCount
        {
            get
            {
                return _iOrderCount;
            }
            set
            {
                _iOrderCount = value;
            }
        }

        /// <summary>
        /// iPrice is stored as a plain int with no range check. The class never combines it with
        /// sUnit.
        /// </summary>
        private int _iPrice;
        /// <summary>
        /// Gets or sets member iPrice.
        /// </summary>
        public int iPrice
        {
            get
            {
                return _iPrice;
            }
            set
            {
                _iPrice = value;
            }
        }

        private int _iGender;
        /// <summary>
        /// Gets or sets member iGender.
        /// </summary>
        public int iGender
        {
            get
            {
                return _iGender;
            }
            set
            {
                _iGender = value;
            }
        }

        /// <summary>
        /// sSkillLevel is a single string here, while MasterFilter carries a list of such strings
        /// in vSkillLevel. This class does no matching between them.
        /// </summary>
        private string _sSkillLevel = "";
        /// <summary>
        /// Gets or sets member sSkillLevel.
        /// </summary>
        public string sSkillLevel
        {
            get
            {
                return _sSkillLevel;
            }
            set
            {
                _sSkillLevel = value;
            }
        }

        private string _sVoiceIntro = "";
        /// <summary>
        /// Gets or sets member sVoiceIntro.
        /// </summary>
        public string sVoiceIntro
        {
            get
            {
                return _sVoiceIntro;
            }
            set
            {
                _sVoiceIntro = value;
            }
        }
        /// <summary>
        /// Gets or sets member vDecorations.
        /// </summary>
        public List<ZENTERIX.MasterItemDecoration> vDecorations
        {
            get;
            set;
        }

        private string _sUnit = "";
        /// <summary>
        /// Gets or sets member sUnit.
        /// </summary>
        public string sUnit
        {
            get
            {
                return _sUnit;
            }
            set
            {
                _sUnit = value;
            }
        }

        /// <summary>
        /// iVoiceLength is an int kept apart from sVoiceIntro. Nothing here ties the two together
        /// or checks that one is set when the other is.
        /// </summary>
        private int _iVoiceLength;
        /// <summary>
        /// Gets or sets member iVoiceLength.
        /// </summary>
        public int iVoiceLength
        {
            get
            {
                return _iVoiceLength;
            }
            set
            {
                _iVoiceLength = value;
            }
        }

        private string _sMasterSkipUrl = "";
        /// <summary>
        /// Gets or sets member sMasterSkipUrl.
        /// </summary>
        public string sMasterSkipUrl
        {
            get
            {
                return _sMasterSkipUrl;
            }
            set
            {
                _sMasterSkipUrl = value;
            }
        }

        /// <summary>
        /// iIsLive is an int, not a bool, so any value read under tag 15 is kept as is. A new
        /// instance holds 0.
        /// </summary>
        private int _iIsLive;
        /// <summary>
        /// Gets or sets member iIsLive.
        /// </summary>
        public int iIsLive
        {
            get
            {
                return _iIsLive;
            }
            set
            {
                _iIsLive = value;
            }
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lMasterUid, 0);
            // Each string is written with an extra true argument. The ints, the long and the list
            // are written with value and tag only.
            _os.Write(this.sNick, 1, true);
            _os.Write(this.sAvatarUrl, 2, true);
            _os.Write(this.iSkillId, 3);
            _os.Write(this.sSkillName, 4, true);
            _os.Write(this.iOrderCount, 5);
            _os.Write(this.iPrice, 6);
            _os.Write(this.iGender, 7);
            _os.Write(this.sSkillLevel, 8, true);
            _os.Write(this.sVoiceIntro, 9, true);
            // The decoration list is cast to object, which binds the general object overload of
            // Write for tag 10.
            _os.Write((object)this.vDecorations, 10);
            _os.Write(this.sUnit, 11, true);
            _os.Write(this.iVoiceLength, 12);
            // Tag 13 is skipped: after iVoiceLength at 12, the next write is sMasterSkipUrl at 14.
            // ReadFrom makes the same jump, so the two stay aligned.
            _os.Write(this.sMasterSkipUrl, 14, true);
            _os.Write(this.iIsLive, 15);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            // ReadFrom reads in the same tag order as WriteTo. Each call gets the member's current
            // value and tag and overwrites the member with the result.
            this.lMasterUid = _is.Read(this.lMasterUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.iSkillId = _is.Read(this.iSkillId, 3, false);
            this.sSkillName = _is.Read(this.sSkillName, 4, false);
            this.iOrderCount = _is.Read(this.iOrderCount, 5, false);
            this.iPrice = _is.Read(this.iPrice, 6, false);
            this.iGender = _is.Read(this.iGender, 7, false);
            this.sSkillLevel = _is.Read(this.sSkillLevel, 8, false);
            this.sVoiceIntro = _is.Read(this.sVoiceIntro, 9, false);
            // The decoration list is read through the generic Read with its concrete List type.
            // The result is cast back before assignment.
            this.vDecorations = (List<ZENTERIX.MasterItemDecoration>)_is.Read<List<ZENTERIX.MasterItemDecoration>>(this.vDecorations, 10, false);
            this.sUnit = _is.Read(this.sUnit, 11, false);
            this.iVoiceLength = _is.Read(this.iVoiceLength, 12, false);
            // Uses tag 14 to match WriteTo. If this tag ever moves, both sides must change
            // together.
            this.sMasterSkipUrl = _is.Read(this.sMasterSkipUrl, 14, false);
            this.iIsLive = _is.Read(this.iIsLive, 15, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            // Display prints all fifteen members in tag order, each labeled with its member name.
            // The decoration list goes through the generic list overload.
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(lMasterUid, "lMasterUid");
            _jd.Display(sNick, "sNick");
            _jd.Display(sAvatarUrl, "sAvatarUrl");
            _jd.Display(iSkillId, "iSkillId");
            _jd.Display(sSkillName, "sSkillName");
            _jd.Display(iOrderCount, "iOrderCount");
            _jd.Display(iPrice, "iPrice");
            _jd.Display(iGender, "iGender");
            _jd.Display(sSkillLevel, "sSkillLevel");
            _jd.Display(sVoiceIntro, "sVoiceIntro");
            _jd.Display<ZENTERIX.MasterItemDecoration>(vDecorations, "vDecorations");
            _jd.Display(sUnit, "sUnit");
            _jd.Display(iVoiceLength, "iVoiceLength");
            _jd.Display(sMasterSkipUrl, "sMasterSkipUrl");
            _jd.Display(iIsLive, "iIsLive");
        }
    }
    // MasterListItem
}

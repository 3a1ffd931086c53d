/*
 * Wire types for the custom badge logo request and reply, serialized as Jce structs with numbered
 * field tags. CustomBadgeLogoReq carries a user id. CustomBadgeLogoRsp carries a list of
 * CustomBadgeItem, each pairing one logo URL pattern with the CustomBadgeItemId entries it applies
 * to. WriteTo and ReadFrom use matching tag numbers, and Display writes a readable dump of the
 * fields.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class CustomBadgeItem : JceStruct
    {
        /// <summary>
        /// Starts as "", so an absent tag 1 leaves an empty pattern, which BagdeIcon skips.
        /// </summary>
        private string _sLogoUrl = "";

        public List<CustomBadgeItemId> vCustomBadgeItemId { get; set; }

        public string sLogoUrl
        {
            get
            {
                return this._sLogoUrl;
            }
            set
            {
                this._sLogoUrl = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag order here must match ReadFrom and the peer: the id list at tag 0 and the logo
            // pattern at tag 1.
            _os.Write(this.vCustomBadgeItemId, 0);
            _os.Write(this.sLogoUrl, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current field value is passed to each read as its fallback.
            this.vCustomBadgeItemId = (List<CustomBadgeItemId>)_is.Read<List<CustomBadgeItemId>>(this.vCustomBadgeItemId, 0, false);
            this.sLogoUrl = _is.Read(this.sLogoUrl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<CustomBadgeItemId>(this.vCustomBadgeItemId, "vCustomBadgeItemId");
            displayer.Display(this.sLogoUrl, "sLogoUrl");
        }
    }

    public sealed class CustomBadgeItemId : JceStruct
    {
        private int _iBadgeType;

        /// <summary>
        /// The badge id that BagdeIcon matches against the bid passed to GetFansIcon.
        /// </summary>
        private long _lBadgeId;

        public int iBadgeType
        {
            get
            {
                return this._iBadgeType;
            }
            set
            {
                this._iBadgeType = value;
            }
        }

        public long lBadgeId
        {
            get
            {
                return this._lBadgeId;
            }
            set
            {
                this._lBadgeId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iBadgeType, 0);
            // Badge type goes at tag 0 and badge id at tag 1, matching ReadFrom.
            _os.Write(this.lBadgeId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iBadgeType = _is.Read(this.iBadgeType, 0, false);
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iBadgeType, "iBadgeType");
            displayer.Display(this.lBadgeId, "lBadgeId");
        }
    }

    public sealed class CustomBadgeLogoReq : JceStruct
    {
        /// <summary>
        /// Filled by BagdeIcon from the current user before sending.
        /// </summary>
        public UserId tUserId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<UserId>(this.tUserId, "tUserId");
        }
    }

    public sealed class CustomBadgeLogoRsp : JceStruct
    {
        /// <summary>
        /// If this is null or empty, BagdeIcon records no custom badges.
        /// </summary>
        public List<CustomBadgeItem> vCustomBadgeItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vCustomBadgeItem, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vCustomBadgeItem = (List<CustomBadgeItem>)_is.Read<List<CustomBadgeItem>>(this.vCustomBadgeItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<CustomBadgeItem>(this.vCustomBadgeItem, "vCustomBadgeItem");
        }
    }
}

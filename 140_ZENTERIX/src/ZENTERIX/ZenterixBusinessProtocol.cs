/*
 * Defines four guild-related JCE structs: a card with a guild id, a user id and a position; a VIP
 * level with a URL; a position-change notice with old and new positions; and a VIP record with
 * user id, guild id and level. Each WriteTo writes its properties under tags counting up from 0,
 * each ReadFrom reads the same tags as optional with the current value as fallback, and each
 * Display prints them. GuildCard puts lGuildId at tag 0 and lUid at tag 1, while GuildVipId
 * reverses that, so reading one struct's bytes as the other would swap the two ids.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    /// <summary>
    /// 商会卡片
    /// </summary>
    public sealed class GuildCard : JceStruct {
        public GuildCard() {
        }

        /// <summary>
        /// lGuildId is tag 0 and lUid tag 1, the same layout GuildPosNotice uses.
        /// </summary>
        long _lGuildId = 0L;
        public long lGuildId {
            get {
                return this._lGuildId;
            }
            set {
                this._lGuildId = value;
            }
        }
        long _lUid = 0L;
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        /// <summary>
        /// The position here is a 32-bit int, while GuildPosNotice carries positions as long.
        /// </summary>
        int _iPos = 0;
        public int iPos {
            get {
                return this._iPos;
            }
            set {
                this._iPos = value;
            }
        }
        /// <summary>
        /// Tags 0 to 2 in declaration order; ReadFrom uses the same mapping.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lGuildId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.iPos, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.lGuildId = (long)_is.Read(this.lGuildId, 0, false);
            this.lUid = (long)_is.Read(this.lUid, 1, false);
            this.iPos = (int)_is.Read(this.iPos, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lGuildId, "lGuildId");
            _ds.Display(this.lUid, "Uid");
            _ds.Display(this.iPos, "iPos");
        }
    }

    public sealed class GuildMemInfo : JceStruct {
        public GuildMemInfo() {
        }

        /// <summary>
        /// iGuildVip is an int under tag 0, and sUrl is a string under tag 1 that starts as "".
        /// </summary>
        int _iGuildVip = 0;
        public int iGuildVip {
            get {
                return this._iGuildVip;
            }
            set {
                this._iGuildVip = value;
            }
        }
        string _sUrl = "";
        public string sUrl {
            get {
                return this._sUrl;
            }
            set {
                this._sUrl = value;
            }
        }
        /// <summary>
        /// sUrl is written with the extra true argument that string fields use throughout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iGuildVip, 0);
            _os.Write(this.sUrl, 1, true);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.iGuildVip = (int)_is.Read(this.iGuildVip, 0, false);
            this.sUrl = (string)_is.Read(this.sUrl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iGuildVip, "iGuildVip");
            _ds.Display(this.sUrl, "sUrl");
        }
    }

    /// <summary>
    /// 商会职位变化通知
    /// </summary>
    public sealed class GuildPosNotice : JceStruct {
        public GuildPosNotice() {
        }

        long _lGuildId = 0L;
        public long lGuildId {
            get {
                return this._lGuildId;
            }
            set {
                this._lGuildId = value;
            }
        }
        long _lUid = 0L;
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        /// <summary>
        /// Despite the i prefix, iOldPos and iNewPos are 64-bit, so ReadFrom passes a long and
        /// casts the result to long; the cast must keep matching the field type.
        /// </summary>
        long _iOldPos = 0L;
        public long iOldPos {
            get {
                return this._iOldPos;
            }
            set {
                this._iOldPos = value;
            }
        }
        long _iNewPos = 0L;
        public long iNewPos {
            get {
                return this._iNewPos;
            }
            set {
                this._iNewPos = value;
            }
        }
        /// <summary>
        /// Tags are lGuildId 0, lUid 1, iOldPos 2, iNewPos 3, mirrored exactly in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lGuildId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.iOldPos, 2);
            _os.Write(this.iNewPos, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.lGuildId = (long)_is.Read(this.lGuildId, 0, false);
            this.lUid = (long)_is.Read(this.lUid, 1, false);
            this.iOldPos = (long)_is.Read(this.iOldPos, 2, false);
            this.iNewPos = (long)_is.Read(this.iNewPos, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lGuildId, "lGuildId");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iOldPos, "iOldPos");
            _ds.Display(this.iNewPos, "iNewPos");
        }
    }

    /// <summary>
    /// 商会VIP
    /// </summary>
    public sealed class GuildVipId : JceStruct {
        public GuildVipId() {
        }

        /// <summary>
        /// Here lUid comes first at tag 0 and lGuildId at tag 1, the reverse of GuildCard and
        /// GuildPosNotice.
        /// </summary>
        long _lUid = 0L;
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        long _lGuildId = 0L;
        public long lGuildId {
            get {
                return this._lGuildId;
            }
            set {
                this._lGuildId = value;
            }
        }
        /// <summary>
        /// iVip is an int under tag 2, and nothing here bounds it.
        /// </summary>
        int _iVip = 0;
        public int iVip {
            get {
                return this._iVip;
            }
            set {
                this._iVip = value;
            }
        }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lUid, 0);
            _os.Write(this.lGuildId, 1);
            _os.Write(this.iVip, 2);
        }

        /// <summary>
        /// Reads use the same reversed tag order as WriteTo, so the two ids land back in their own
        /// properties.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.lGuildId = (long)_is.Read(this.lGuildId, 1, false);
            this.iVip = (int)_is.Read(this.iVip, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.lGuildId, "lGuildId");
            _ds.Display(this.iVip, "iVip");
        }
    }
}

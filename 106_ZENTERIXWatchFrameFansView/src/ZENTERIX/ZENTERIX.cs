#pragma warning disable 1591

namespace ZENTERIX {
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;
    
    
    /// <summary>
    /// Struct BadgeInfoListReq
    /// </summary>
    public sealed class BadgeInfoListReq : JceStruct {
        
        /// <summary>
        /// Backing field for lToUid. Being a plain long, it reads as 0 until it is set or
        /// deserialized.
        /// </summary>
        private long _lToUid;
        
        /// <summary>
        /// Auto-property with no initializer, so it stays null until it is assigned or filled by
        /// ReadFrom.
        /// </summary>
        public UserId tUserId { get; set; }
        
        public long lToUid {
            get {
                return this._lToUid;
            }
            set {
                this._lToUid = value;
            }
        }
        
        /// <summary>
        /// Writes tag 0 and then tag 1. These numbers must match the ones in ReadFrom, and any
        /// decoder of this struct relies on them, so renumbering breaks compatibility with already
        /// encoded data.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lToUid, 1);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            // The current value is passed to Read together with false, which marks tag 0 as not
            // required, and the untyped result is cast back to UserId.
            this.tUserId = ((UserId)(_is.Read(this.tUserId, 0, false)));
            this.lToUid = _is.Read(this.lToUid, 1, false);
        }
        
        /// <summary>
        /// JceDisplayer writes each field under its label at the given nesting level. The order
        /// here only affects the text, not the encoded form.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lToUid, "lToUid");
        }
    }
    
    /// <summary>
    /// Struct BadgeInfoListRsp
    /// </summary>
    public sealed class BadgeInfoListRsp : JceStruct {
        
        private long _lUsingBadgeId;
        
        private long _lUid;
        
        /// <summary>
        /// Null until assigned or read. It is written at tag 0, ahead of the two scalar fields.
        /// </summary>
        public List<BadgeInfo> vBadgeInfo { get; set; }
        
        public long lUsingBadgeId {
            get {
                return this._lUsingBadgeId;
            }
            set {
                this._lUsingBadgeId = value;
            }
        }
        
        public long lUid {
            get {
                return this._lUid;
            }
            set {
                this._lUid = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.vBadgeInfo, 0);
            _os.Write(this.lUsingBadgeId, 1);
            _os.Write(this.lUid, 2);
        }
        
        /// <summary>
        /// Reads tags 0 to 2 in the same order WriteTo emits them. Each tag is optional because of
        /// the false argument.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.vBadgeInfo = ((List<BadgeInfo>)(_is.Read(this.vBadgeInfo, 0, false)));
            this.lUsingBadgeId = _is.Read(this.lUsingBadgeId, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vBadgeInfo, "vBadgeInfo");
            _ds.Display(this.lUsingBadgeId, "lUsingBadgeId");
            _ds.Display(this.lUid, "lUid");
        }
    }
    
    /// <summary>
    /// Struct BadgeReq
    /// </summary>
    public sealed class BadgeReq : JceStruct {
        
        private long _lBadgeId;
        
        private long _lToUid;
        
        public UserId tUserId { get; set; }
        
        public long lBadgeId {
            get {
                return this._lBadgeId;
            }
            set {
                this._lBadgeId = value;
            }
        }
        
        public long lToUid {
            get {
                return this._lToUid;
            }
            set {
                this._lToUid = value;
            }
        }
        
        /// <summary>
        /// Keeps tUserId at tag 0 as BadgeInfoListReq does, but moves lToUid to tag 2 so that
        /// lBadgeId can take tag 1. The two request types are therefore not interchangeable in
        /// encoded form.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lBadgeId, 1);
            _os.Write(this.lToUid, 2);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.tUserId = ((UserId)(_is.Read(this.tUserId, 0, false)));
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
            this.lToUid = _is.Read(this.lToUid, 2, false);
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.lToUid, "lToUid");
        }
    }
    
    /// <summary>
    /// Struct FaithBadge
    /// </summary>
    public sealed class FaithBadge : JceStruct {
        
        private long _lBadgeId;
        
        /// <summary>
        /// Starts as an empty string rather than null, so sFaithName returns a non-null value
        /// before deserialization unless null is assigned.
        /// </summary>
        private string _sFaithName = "";
        
        public long lBadgeId {
            get {
                return this._lBadgeId;
            }
            set {
                this._lBadgeId = value;
            }
        }
        
        public string sFaithName {
            get {
                return this._sFaithName;
            }
            set {
                this._sFaithName = value;
            }
        }
        
        /// <summary>
        /// List of long values written at tag 2. It is null until assigned or read.
        /// </summary>
        public List<long> vPid { get; set; }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lBadgeId, 0);
            // The string overload takes an extra boolean after the tag, unlike the numeric and
            // list writes. It is passed as false for both string fields in this file.
            _os.Write(this.sFaithName, 1, false);
            _os.Write(this.vPid, 2);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.lBadgeId = _is.Read(this.lBadgeId, 0, false);
            this.sFaithName = _is.Read(this.sFaithName, 1, false);
            this.vPid = ((List<long>)(_is.Read(this.vPid, 2, false)));
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.sFaithName, "sFaithName");
            _ds.Display(this.vPid, "vPid");
        }
    }
    
    /// <summary>
    /// Struct FaithInfo
    /// </summary>
    public sealed class FaithInfo : JceStruct {
        
        /// <summary>
        /// Same empty-string default as in FaithBadge, but here sFaithName takes tag 0 and the
        /// presenter list takes tag 1.
        /// </summary>
        private string _sFaithName = "";
        
        public string sFaithName {
            get {
                return this._sFaithName;
            }
            set {
                this._sFaithName = value;
            }
        }
        
        public List<FaithPresenter> vPresenter { get; set; }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.sFaithName, 0, false);
            _os.Write(this.vPresenter, 1);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this.sFaithName = _is.Read(this.sFaithName, 0, false);
            this.vPresenter = ((List<FaithPresenter>)(_is.Read(this.vPresenter, 1, false)));
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFaithName, "sFaithName");
            _ds.Display(this.vPresenter, "vPresenter");
        }
    }
    
    /// <summary>
    /// Struct UseBadgeReq
    /// </summary>
    public sealed class UseBadgeReq : JceStruct {
        
        private long _lBadgeId;
        
        private long _lToUid;
        
        private int _iBadgeType;
        
        public UserId tUserId { get; set; }
        
        public long lBadgeId {
            get {
                return this._lBadgeId;
            }
            set {
                this._lBadgeId = value;
            }
        }
        
        public long lToUid {
            get {
                return this._lToUid;
            }
            set {
                this._lToUid = value;
            }
        }
        
        public int iBadgeType {
            get {
                return this._iBadgeType;
            }
            set {
                this._iBadgeType = value;
            }
        }
        
        /// <summary>
        /// Keeps the BadgeReq layout for tags 0 to 2 and adds iBadgeType at tag 3. A reader that
        /// knows only the first three tags must see the same fields in the same places.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tUserId, 0);
            _os.Write(this.lBadgeId, 1);
            _os.Write(this.lToUid, 2);
            _os.Write(this.iBadgeType, 3);
        }
        
        /// <summary>
        /// iBadgeType is read as an int at tag 3, matching the int written in WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.tUserId = ((UserId)(_is.Read(this.tUserId, 0, false)));
            this.lBadgeId = _is.Read(this.lBadgeId, 1, false);
            this.lToUid = _is.Read(this.lToUid, 2, false);
            this.iBadgeType = _is.Read(this.iBadgeType, 3, false);
        }
        
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lBadgeId, "lBadgeId");
            _ds.Display(this.lToUid, "lToUid");
            _ds.Display(this.iBadgeType, "iBadgeType");
        }
    }
}

#pragma warning restore 1591

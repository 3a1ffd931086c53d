/*
 * Defines seven item-related JCE structs: a type and count pair, a single message string, a typed
 * byte payload, effect display settings, a lottery notice with sender, room and item fields, an
 * item position, and picture and item sizes. All seven follow one contract: WriteTo emits each
 * property under a fixed tag starting at 0, ReadFrom reads the same tags as optional with the
 * current value as fallback, and Display prints the fields in tag order. ItemEffectBizData is the
 * only one carrying raw bytes, and ItemLotterySubNotice is the largest, with fifteen tags from 0
 * to 14. None of these types refers to another.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    /// <summary>
    /// 道具数量
    /// </summary>
    public sealed class ItemCount : JceStruct {
        public ItemCount() {
        }

        /// <summary>
        /// iItemType is an int at tag 0 and lItemCount a long at tag 1; the counts in
        /// ItemLotterySubNotice, by contrast, are ints.
        /// </summary>
        int _iItemType = 0;
        public int iItemType {
            get {
                return this._iItemType;
            }
            set {
                this._iItemType = value;
            }
        }
        long _lItemCount = 0L;
        public long lItemCount {
            get {
                return this._lItemCount;
            }
            set {
                this._lItemCount = value;
            }
        }
        /// <summary>
        /// Tag 0 is the type and tag 1 the count, matched in ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iItemType, 0);
            _os.Write(this.lItemCount, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.iItemType = (int)_is.Read(this.iItemType, 0, false);
            this.lItemCount = (long)_is.Read(this.lItemCount, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.lItemCount, "lItemCount");
        }
    }


    public sealed class ItemEffectACGuestLevel : JceStruct {
        public ItemEffectACGuestLevel() {
        }

        /// <summary>
        /// A single string under tag 0 that starts as "", so an unread instance writes an empty
        /// string.
        /// </summary>
        string _sExpMsg = "";
        public string sExpMsg {
            get {
                return this._sExpMsg;
            }
            set {
                this._sExpMsg = value;
            }
        }
        /// <summary>
        /// The string is written with the extra true argument, as every string field in these
        /// structs is.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.sExpMsg, 0, true);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.sExpMsg = (string)_is.Read(this.sExpMsg, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sExpMsg, "sExpMsg");
        }
    }

    /// <summary>
    /// 道具特效
    /// </summary>
    public sealed class ItemEffectBizData : JceStruct {
        public ItemEffectBizData() {
        }

        /// <summary>
        /// iType at tag 0 is written before the byte list at tag 1; nothing in this struct reads
        /// vData differently depending on iType.
        /// </summary>
        int _iType = 0;
        public int iType {
            get {
                return this._iType;
            }
            set {
                this._iType = value;
            }
        }
        /// <summary>
        /// No initializer, so vData is null until it is set or read; the bytes are held as
        /// List&lt;byte&gt; rather than an array.
        /// </summary>
        public List<byte> vData {
            get; set;
        }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iType, 0);
            _os.Write(this.vData, 1);
        }

        /// <summary>
        /// The result is cast to List&lt;byte&gt;, the declared type of vData.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.iType = (int)_is.Read(this.iType, 0, false);
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            // Display<byte> prints vData as a list with byte elements.
            _ds.Display<byte>(this.vData, "vData");
        }
    }

    /// <summary>
    /// 道具特效信息
    /// </summary>
    public sealed class ItemEffectInfo : JceStruct {
        public ItemEffectInfo() {
        }

        /// <summary>
        /// All four settings are ints starting at 0 and travel under tags 0 to 3 in declaration
        /// order.
        /// </summary>
        int _iPriceLevel = 0;
        public int iPriceLevel {
            get {
                return this._iPriceLevel;
            }
            set {
                this._iPriceLevel = value;
            }
        }
        int _iStreamDuration = 0;
        public int iStreamDuration {
            get {
                return this._iStreamDuration;
            }
            set {
                this._iStreamDuration = value;
            }
        }
        int _iShowType = 0;
        public int iShowType {
            get {
                return this._iShowType;
            }
            set {
                this._iShowType = value;
            }
        }
        int _iStreamId = 0;
        public int iStreamId {
            get {
                return this._iStreamId;
            }
            set {
                this._iStreamId = value;
            }
        }
        /// <summary>
        /// Tags are iPriceLevel 0, iStreamDuration 1, iShowType 2 and iStreamId 3; ReadFrom and
        /// Display keep the same order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iPriceLevel, 0);
            _os.Write(this.iStreamDuration, 1);
            _os.Write(this.iShowType, 2);
            _os.Write(this.iStreamId, 3);
        }

        /// <summary>
        /// A missing tag leaves its setting unchanged, which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.iPriceLevel = (int)_is.Read(this.iPriceLevel, 0, false);
            this.iStreamDuration = (int)_is.Read(this.iStreamDuration, 1, false);
            this.iShowType = (int)_is.Read(this.iShowType, 2, false);
            this.iStreamId = (int)_is.Read(this.iStreamId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iPriceLevel, "iPriceLevel");
            _ds.Display(this.iStreamDuration, "iStreamDuration");
            _ds.Display(this.iShowType, "iShowType");
            _ds.Display(this.iStreamId, "iStreamId");
        }
    }

    public sealed class ItemLotterySubNotice : JceStruct {
        public ItemLotterySubNotice() {
        }

        /// <summary>
        /// Numeric fields start at 0 and strings at "", so any field never assigned is written as 0
        /// or as an empty string.
        /// </summary>
        long _lSenderUid = 0L;
        public long lSenderUid {
            get {
                return this._lSenderUid;
            }
            set {
                this._lSenderUid = value;
            }
        }
        long _lPid = 0L;
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
            }
        }
        /// <summary>
        /// The two nicknames are strings at tags 2 and 3, sitting between the 64-bit ids at tags 1
        /// and 4.
        /// </summary>
        string _sSenderNick = "";
        public string sSenderNick {
            get {
                return this._sSenderNick;
            }
            set {
                this._sSenderNick = value;
            }
        }
        string _sPidNick = "";
        public string sPidNick {
            get {
                return this._sPidNick;
            }
            set {
                this._sPidNick = value;
            }
        }
        /// <summary>
        /// lTid and lSid are 64-bit ids at tags 4 and 5.
        /// </summary>
        long _lTid = 0L;
        public long lTid {
            get {
                return this._lTid;
            }
            set {
                this._lTid = value;
            }
        }
        long _lSid = 0L;
        public long lSid {
            get {
                return this._lSid;
            }
            set {
                this._lSid = value;
            }
        }
        int _iItemType = 0;
        public int iItemType {
            get {
                return this._iItemType;
            }
            set {
                this._iItemType = value;
            }
        }
        /// <summary>
        /// iItemCount and iLotteryItemCount are 32-bit ints, unlike ItemCount.lItemCount, so a
        /// count above 2,147,483,647 does not fit in them.
        /// </summary>
        int _iItemCount = 0;
        public int iItemCount {
            get {
                return this._iItemCount;
            }
            set {
                this._iItemCount = value;
            }
        }
        int _iLotteryItemType = 0;
        public int iLotteryItemType {
            get {
                return this._iLotteryItemType;
            }
            set {
                this._iLotteryItemType = value;
            }
        }
        int _iLotteryItemCount = 0;
        public int iLotteryItemCount {
            get {
                return this._iLotteryItemCount;
            }
            set {
                this._iLotteryItemCount = value;
            }
        }
        /// <summary>
        /// sOrderId is a string at tag 10, so any order id format fits unchanged.
        /// </summary>
        string _sOrderId = "";
        public string sOrderId {
            get {
                return this._sOrderId;
            }
            set {
                this._sOrderId = value;
            }
        }
        /// <summary>
        /// sExpand is an extra string at tag 11 that this struct passes through without parsing.
        /// </summary>
        string _sExpand = "";
        public string sExpand {
            get {
                return this._sExpand;
            }
            set {
                this._sExpand = value;
            }
        }
        /// <summary>
        /// The two icon strings sit at tags 12 and 13, right after sExpand.
        /// </summary>
        string _sSenderIcon = "";
        public string sSenderIcon {
            get {
                return this._sSenderIcon;
            }
            set {
                this._sSenderIcon = value;
            }
        }
        string _sPresenterIcon = "";
        public string sPresenterIcon {
            get {
                return this._sPresenterIcon;
            }
            set {
                this._sPresenterIcon = value;
            }
        }
        /// <summary>
        /// lHomeOwnerUid is the last field, at tag 14.
        /// </summary>
        long _lHomeOwnerUid = 0L;
        public long lHomeOwnerUid {
            get {
                return this._lHomeOwnerUid;
            }
            set {
                this._lHomeOwnerUid = value;
            }
        }
        /// <summary>
        /// The writes mix longs, strings and ints in tag order from 0 to 14, and each string passes
        /// the extra true argument; a new field needs an unused tag, such as 15, added to WriteTo,
        /// ReadFrom and Display alike.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lSenderUid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.sSenderNick, 2, true);
            _os.Write(this.sPidNick, 3, true);
            _os.Write(this.lTid, 4);
            _os.Write(this.lSid, 5);
            _os.Write(this.iItemType, 6);
            _os.Write(this.iItemCount, 7);
            _os.Write(this.iLotteryItemType, 8);
            _os.Write(this.iLotteryItemCount, 9);
            _os.Write(this.sOrderId, 10, true);
            _os.Write(this.sExpand, 11, true);
            _os.Write(this.sSenderIcon, 12, true);
            _os.Write(this.sPresenterIcon, 13, true);
            _os.Write(this.lHomeOwnerUid, 14);
        }

        /// <summary>
        /// Every read is optional, so a stream that ends after tag 13 leaves lHomeOwnerUid at its
        /// prior value, which is 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.lSenderUid = (long)_is.Read(this.lSenderUid, 0, false);
            this.lPid = (long)_is.Read(this.lPid, 1, false);
            this.sSenderNick = (string)_is.Read(this.sSenderNick, 2, false);
            this.sPidNick = (string)_is.Read(this.sPidNick, 3, false);
            this.lTid = (long)_is.Read(this.lTid, 4, false);
            this.lSid = (long)_is.Read(this.lSid, 5, false);
            this.iItemType = (int)_is.Read(this.iItemType, 6, false);
            this.iItemCount = (int)_is.Read(this.iItemCount, 7, false);
            this.iLotteryItemType = (int)_is.Read(this.iLotteryItemType, 8, false);
            this.iLotteryItemCount = (int)_is.Read(this.iLotteryItemCount, 9, false);
            this.sOrderId = (string)_is.Read(this.sOrderId, 10, false);
            this.sExpand = (string)_is.Read(this.sExpand, 11, false);
            this.sSenderIcon = (string)_is.Read(this.sSenderIcon, 12, false);
            this.sPresenterIcon = (string)_is.Read(this.sPresenterIcon, 13, false);
            this.lHomeOwnerUid = (long)_is.Read(this.lHomeOwnerUid, 14, false);
        }

        /// <summary>
        /// The Display order matches the tag order, so the printed fields line up with the wire
        /// layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lSenderUid, "lSenderUid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sSenderNick, "sSenderNick");
            _ds.Display(this.sPidNick, "sPidNick");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.iItemCount, "iItemCount");
            _ds.Display(this.iLotteryItemType, "iLotteryItemType");
            _ds.Display(this.iLotteryItemCount, "iLotteryItemCount");
            _ds.Display(this.sOrderId, "sOrderId");
            _ds.Display(this.sExpand, "sExpand");
            _ds.Display(this.sSenderIcon, "sSenderIcon");
            _ds.Display(this.sPresenterIcon, "sPresenterIcon");
            _ds.Display(this.lHomeOwnerUid, "lHomeOwnerUid");
        }
    }

    /// <summary>
    /// 道具位置
    /// </summary>
    public sealed class ItemRoute : JceStruct {
        public ItemRoute() {
        }

        /// <summary>
        /// Type and x and y positions are ints at tags 0 to 2; nothing checks their range, so
        /// negative coordinates pass through unchanged.
        /// </summary>
        int _iItemType = 0;
        public int iItemType {
            get {
                return this._iItemType;
            }
            set {
                this._iItemType = value;
            }
        }
        int _iXPos = 0;
        public int iXPos {
            get {
                return this._iXPos;
            }
            set {
                this._iXPos = value;
            }
        }
        int _iYPos = 0;
        public int iYPos {
            get {
                return this._iYPos;
            }
            set {
                this._iYPos = value;
            }
        }
        /// <summary>
        /// The order iItemType, iXPos, iYPos must stay identical to ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iItemType, 0);
            _os.Write(this.iXPos, 1);
            _os.Write(this.iYPos, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.iItemType = (int)_is.Read(this.iItemType, 0, false);
            this.iXPos = (int)_is.Read(this.iXPos, 1, false);
            this.iYPos = (int)_is.Read(this.iYPos, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.iXPos, "iXPos");
            _ds.Display(this.iYPos, "iYPos");
        }
    }

    /// <summary>
    /// 道具大小
    /// </summary>
    public sealed class ItemSize : JceStruct {
        public ItemSize() {
        }

        /// <summary>
        /// Four int sizes starting at 0: picture height and width, then item height and width.
        /// </summary>
        int _iPicHeight = 0;
        public int iPicHeight {
            get {
                return this._iPicHeight;
            }
            set {
                this._iPicHeight = value;
            }
        }
        int _iPicWidth = 0;
        public int iPicWidth {
            get {
                return this._iPicWidth;
            }
            set {
                this._iPicWidth = value;
            }
        }
        int _iItemHeight = 0;
        public int iItemHeight {
            get {
                return this._iItemHeight;
            }
            set {
                this._iItemHeight = value;
            }
        }
        int _iItemWidth = 0;
        public int iItemWidth {
            get {
                return this._iItemWidth;
            }
            set {
                this._iItemWidth = value;
            }
        }
        /// <summary>
        /// Height comes before width in both pairs, iPicHeight 0, iPicWidth 1, iItemHeight 2,
        /// iItemWidth 3; swapping height and width on only one side would transpose every size on
        /// decode.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iPicHeight, 0);
            _os.Write(this.iPicWidth, 1);
            _os.Write(this.iItemHeight, 2);
            _os.Write(this.iItemWidth, 3);
        }

        /// <summary>
        /// Reads use the same height-then-width tag order as WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.iPicHeight = (int)_is.Read(this.iPicHeight, 0, false);
            this.iPicWidth = (int)_is.Read(this.iPicWidth, 1, false);
            this.iItemHeight = (int)_is.Read(this.iItemHeight, 2, false);
            this.iItemWidth = (int)_is.Read(this.iItemWidth, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iPicHeight, "iPicHeight");
            _ds.Display(this.iPicWidth, "iPicWidth");
            _ds.Display(this.iItemHeight, "iItemHeight");
            _ds.Display(this.iItemWidth, "iItemWidth");
        }
    }
}

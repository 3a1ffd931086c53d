/*
 * Defines sealed message classes for the Wup.Jce tagged binary encoding: items exchanged in a
 * points mall, user privilege entries, a paged recommendation request and its response with items,
 * a notice about a change between two users, and records of watched live rooms and videos. Each
 * class keeps its values in backing fields or auto-properties and overrides three JceStruct
 * methods that walk the same fields in the same ascending tag order. WriteTo puts each value on a
 * JceOutputStream under its tag, ReadFrom pulls each tag from a JceInputStream back into the
 * matching property, and Display prints name and value pairs through a JceDisplayer. Classes nest:
 * UserRecListRsp holds a list of UserRecItem, and UserViewLiveRecordDetail holds the three
 * UserViewLiveRecord info classes, each under one tag of the outer object. The tag number alone
 * links a written value to the property it is read into, so WriteTo and ReadFrom in a class must
 * use the same number for each field.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Point-mall item. Numeric fields start at 0 and string fields start at the empty string.
    /// mExtra and vPayMethod are auto-properties with no initializer, so they are null on a new
    /// instance until they are assigned or read from a stream. The class only stores, encodes and
    /// prints values; it performs no checks or calculations on them.
    /// </summary>
    public sealed class UserPointExchangeItem : Wup.Jce.JceStruct
    {
        public UserPointExchangeItem()
        {
        }

        /// <summary>
        /// Written and read under tag 0. No code in this class checks that the id is unique or
        /// non-zero; a new instance carries 0.
        /// </summary>
        private long _lItemId = (long)(0L);

        public long lItemId
        {
            get
            {
                return _lItemId;
            }
            set
            {
                _lItemId = value;
            }
        }

        private string _sItemImage = "";

        /// <summary>
        /// 兑换后的图片URL
        /// </summary>
        public string sItemImage
        {
            get
            {
                return _sItemImage;
            }
            set
            {
                _sItemImage = value;
            }
        }

        private string _sItemName = "";

        /// <summary>
        /// 兑换后的内容名称
        /// </summary>
        public string sItemName
        {
            get
            {
                return _sItemName;
            }
            set
            {
                _sItemName = value;
            }
        }

        /// <summary>
        /// Tag 4. This class has no code that derives the unit price from lOriginalPrice, iDiscount
        /// or iPayType, or any of those from it; each of the four is an independent field on the
        /// wire.
        /// </summary>
        private long _lUnitPrice = (long)(0L);

        public long lUnitPrice
        {
            get
            {
                return _lUnitPrice;
            }
            set
            {
                _lUnitPrice = value;
            }
        }

        /// <summary>
        /// Stock and exchange status (tags 5 and 6) are plain ints with no enum or range check
        /// here. Any value a caller sets is written unchanged.
        /// </summary>
        private int _iStockStatus = (int)(0);

        public int iStockStatus
        {
            get
            {
                return _iStockStatus;
            }
            set
            {
                _iStockStatus = value;
            }
        }

        private int _iExchangeStatus = (int)(0);

        public int iExchangeStatus
        {
            get
            {
                return _iExchangeStatus;
            }
            set
            {
                _iExchangeStatus = value;
            }
        }

        private string _sItemClass = "";

        public string sItemClass
        {
            get
            {
                return _sItemClass;
            }
            set
            {
                _sItemClass = value;
            }
        }

        private string _sItemAttr = "";

        public string sItemAttr
        {
            get
            {
                return _sItemAttr;
            }
            set
            {
                _sItemAttr = value;
            }
        }

        private int _iItemLevel = (int)(0);

        public int iItemLevel
        {
            get
            {
                return _iItemLevel;
            }
            set
            {
                _iItemLevel = value;
            }
        }

        /// <summary>
        /// Tag 10. The class does not restrict iPayType to the entries of vPayMethod, which is
        /// encoded separately under tag 16.
        /// </summary>
        private int _iPayType = (int)(0);
        /// <summary>
        /// 支付类型
        /// </summary>
        public int iPayType
        {
            get
            {
                return _iPayType;
            }
            set
            {
                _iPayType = value;
            }
        }

        private int _iDiscount = (int)(0);
        /// <summary>
        /// 折扣
        /// </summary>
        public int iDiscount
        {
            get
            {
                return _iDiscount;
            }
            set
            {
                _iDiscount = value;
            }
        }

        private long _lOriginalPrice = (long)(0L);
        /// <summary>
        /// 原价
        /// </summary>
        public long lOriginalPrice
        {
            get
            {
                return _lOriginalPrice;
            }
            set
            {
                _lOriginalPrice = value;
            }
        }

        /// <summary>
        /// 额外信息, 如： newItemFlag 新品标识
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, string> mExtra { get; set; }

        /// <summary>
        /// Tag 14, an int, so the value is a whole number. The class does not tie it to any price
        /// field.
        /// </summary>
        private int _iPointBack = (int)(0);
        /// <summary>
        /// 返点信息
        /// </summary>
        public int iPointBack
        {
            get
            {
                return _iPointBack;
            }
            set
            {
                _iPointBack = value;
            }
        }

        private string _sItemDesc = "";
        /// <summary>
        /// 商品描述
        /// </summary>
        public string sItemDesc
        {
            get
            {
                return _sItemDesc;
            }
            set
            {
                _sItemDesc = value;
            }
        }

        /// <summary>
        /// 可用支付方式
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.PointMallItemPayMethod> vPayMethod { get; set; }

        private string _sUserDiscountUrl = "";
        /// <summary>
        /// 用户专属折扣url
        /// </summary>
        public string sUserDiscountUrl
        {
            get
            {
                return _sUserDiscountUrl;
            }
            set
            {
                _sUserDiscountUrl = value;
            }
        }

        /// <summary>
        /// Tag 18. Only the documented 0 and 1 carry meaning in the existing comment; the setter
        /// accepts any int.
        /// </summary>
        private int _iHasCondLock = (int)(0);
        /// <summary>
        /// 条件锁状态: 0-未锁, 1-已锁
        /// </summary>
        public int iHasCondLock
        {
            get
            {
                return _iHasCondLock;
            }
            set
            {
                _iHasCondLock = value;
            }
        }

        private int _iShowRecommend = (int)(0);
        /// <summary>
        /// 是否展示为推荐
        /// </summary>
        public int iShowRecommend
        {
            get
            {
                return _iShowRecommend;
            }
            set
            {
                _iShowRecommend = value;
            }
        }

        private string _sItemRectImage = "";
        /// <summary>
        /// 兑换后的图片URL
        /// </summary>
        public string sItemRectImage
        {
            get
            {
                return _sItemRectImage;
            }
            set
            {
                _sItemRectImage = value;
            }
        }

        /// <summary>
        /// Emits tags 0, 1, then 3 through 20 in ascending order. Tag 2 is not used by any field,
        /// so a new field needs a number missing from this list, and that same number in ReadFrom.
        /// String writes pass an extra true argument that the numeric, map and list writes do not.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lItemId, 0);
            _os.Write(sItemImage, 1, true);
            // The tag sequence skips from 1 to 3 here; sItemName is tag 3, not 2.
            _os.Write(sItemName, 3, true);
            _os.Write(lUnitPrice, 4);
            _os.Write(iStockStatus, 5);
            _os.Write(iExchangeStatus, 6);
            _os.Write(sItemClass, 7, true);
            _os.Write(sItemAttr, 8, true);
            _os.Write(iItemLevel, 9);
            _os.Write(iPayType, 10);
            _os.Write(iDiscount, 11);
            _os.Write(lOriginalPrice, 12);
            // mExtra is null on a new instance unless set, so what goes out under tag 13 depends
            // on whether a caller filled it first.
            _os.Write(mExtra, 13);
            _os.Write(iPointBack, 14);
            _os.Write(sItemDesc, 15, true);
            _os.Write(vPayMethod, 16);
            _os.Write(sUserDiscountUrl, 17, true);
            _os.Write(iHasCondLock, 18);
            _os.Write(iShowRecommend, 19);
            _os.Write(sItemRectImage, 20, true);
        }

        /// <summary>
        /// Every Read receives the property's current value together with false, which in JCE marks
        /// the tag as not required. When a tag is missing from the stream, the passed-in value
        /// comes back. For example, a stream holding only tags 0 and 4, read into a new instance,
        /// sets lItemId and lUnitPrice, while sItemName stays "" and mExtra stays null. Reading
        /// into a reused instance keeps its earlier values for any absent tag.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lItemId = _is.Read(lItemId, 0, false);
            sItemImage = _is.Read(sItemImage, 1, false);
            sItemName = _is.Read(sItemName, 3, false);
            lUnitPrice = _is.Read(lUnitPrice, 4, false);
            iStockStatus = _is.Read(iStockStatus, 5, false);
            iExchangeStatus = _is.Read(iExchangeStatus, 6, false);
            sItemClass = _is.Read(sItemClass, 7, false);
            sItemAttr = _is.Read(sItemAttr, 8, false);
            iItemLevel = _is.Read(iItemLevel, 9, false);
            iPayType = _is.Read(iPayType, 10, false);
            iDiscount = _is.Read(iDiscount, 11, false);
            lOriginalPrice = _is.Read(lOriginalPrice, 12, false);
            mExtra = _is.Read(mExtra, 13, false);
            iPointBack = _is.Read(iPointBack, 14, false);
            sItemDesc = _is.Read(sItemDesc, 15, false);
            vPayMethod = _is.Read(vPayMethod, 16, false);
            sUserDiscountUrl = _is.Read(sUserDiscountUrl, 17, false);
            iHasCondLock = _is.Read(iHasCondLock, 18, false);
            iShowRecommend = _is.Read(iShowRecommend, 19, false);
            sItemRectImage = _is.Read(sItemRectImage, 20, false);
        }

        /// <summary>
        /// Prints the fields in the same order as WriteTo, under names equal to the property names.
        /// The dictionary and list calls spell out their generic type arguments.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lItemId, "lItemId");
            _ds.Display(sItemImage, "sItemImage");
            _ds.Display(sItemName, "sItemName");
            _ds.Display(lUnitPrice, "lUnitPrice");
            _ds.Display(iStockStatus, "iStockStatus");
            _ds.Display(iExchangeStatus, "iExchangeStatus");
            _ds.Display(sItemClass, "sItemClass");
            _ds.Display(sItemAttr, "sItemAttr");
            _ds.Display(iItemLevel, "iItemLevel");
            _ds.Display(iPayType, "iPayType");
            _ds.Display(iDiscount, "iDiscount");
            _ds.Display(lOriginalPrice, "lOriginalPrice");
            _ds.Display<string, string>(mExtra, "mExtra");
            _ds.Display(iPointBack, "iPointBack");
            _ds.Display(sItemDesc, "sItemDesc");
            _ds.Display<global::ZENTERIX.PointMallItemPayMethod>(vPayMethod, "vPayMethod");
            _ds.Display(sUserDiscountUrl, "sUserDiscountUrl");
            _ds.Display(iHasCondLock, "iHasCondLock");
            _ds.Display(iShowRecommend, "iShowRecommend");
            _ds.Display(sItemRectImage, "sItemRectImage");
        }
    }

    /// <summary>
    /// Pairs an int flag (tag 0) with a nested PrivilegeItemBase (tag 1). tItemBase is an
    /// auto-property without an initializer, so it is null until assigned or read.
    /// </summary>
    public sealed class UserPrivilegeItem : Wup.Jce.JceStruct
    {
        public UserPrivilegeItem()
        {
        }

        private int _iFlag = (int)(0);

        public int iFlag
        {
            get
            {
                return _iFlag;
            }
            set
            {
                _iFlag = value;
            }
        }

        public global::ZENTERIX.PrivilegeItemBase tItemBase { get; set; }

        /// <summary>
        /// Two tags, 0 then 1. The nested struct is handed to the output stream as a single value
        /// under tag 1.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iFlag, 0);
            _os.Write(tItemBase, 1);
        }

        /// <summary>
        /// Tags absent from the stream leave iFlag and tItemBase as they were, because the current
        /// values are passed in as the fallback.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iFlag = _is.Read(iFlag, 0, false);
            tItemBase = _is.Read(tItemBase, 1, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iFlag, "iFlag");
            _ds.Display(tItemBase, "tItemBase");
        }
    }

    /// <summary>
    /// One recommended entry in a list. It can carry live-room fields (lUid, iRoomId, iGameId,
    /// sGameName) and video or display fields together. The class does not switch fields on
    /// iContentType; every field is written whatever the content type. Four lists and tMCard start
    /// null.
    /// </summary>
    public sealed class UserRecItem : Wup.Jce.JceStruct
    {
        public UserRecItem()
        {
        }

        /// <summary>
        /// Tag 0. The existing comment gives 0 and 42 as the content-type values here, while
        /// UserRecListReq.iContentType documents 1 and 2. A value therefore keeps its meaning only
        /// within its own class, and copying between the two fields needs a mapping.
        /// </summary>
        private int _iContentType = (int)(0);
        /// <summary>
        /// 直播数据0 视频数据42
        /// </summary>
        public int iContentType
        {
            get
            {
                return _iContentType;
            }
            set
            {
                _iContentType = value;
            }
        }

        private string _sAction = "";
        /// <summary>
        /// action url
        /// </summary>
        public string sAction
        {
            get
            {
                return _sAction;
            }
            set
            {
                _sAction = value;
            }
        }

        private string _sCoverUrl = "";
        /// <summary>
        /// 封面url
        /// </summary>
        public string sCoverUrl
        {
            get
            {
                return _sCoverUrl;
            }
            set
            {
                _sCoverUrl = value;
            }
        }

        private string _sTitle = "";
        /// <summary>
        /// 主标题
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        private string _sSubTitle = "";
        /// <summary>
        /// 副标题
        /// </summary>
        public string sSubTitle
        {
            get
            {
                return _sSubTitle;
            }
            set
            {
                _sSubTitle = value;
            }
        }

        /// <summary>
        /// 角标
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.CornerMark> vCornerMarks { get; set; }

        /// <summary>
        /// Tag 6. UserRecListRsp has its own iViewType with the same documented 0 and 1 meanings;
        /// this class stores its value independently of the response's.
        /// </summary>
        private int _iViewType = (int)(0);
        /// <summary>
        /// 0 横，1 竖
        /// </summary>
        public int iViewType
        {
            get
            {
                return _iViewType;
            }
            set
            {
                _iViewType = value;
            }
        }

        private string _sAvatar = "";
        /// <summary>
        /// 头像
        /// </summary>
        public string sAvatar
        {
            get
            {
                return _sAvatar;
            }
            set
            {
                _sAvatar = value;
            }
        }

        private string _sPreviewUrl = "";
        /// <summary>
        /// 预览视频
        /// </summary>
        public string sPreviewUrl
        {
            get
            {
                return _sPreviewUrl;
            }
            set
            {
                _sPreviewUrl = value;
            }
        }

        /// <summary>
        /// Tag 9. The class passes this string through unchanged in all three methods.
        /// </summary>
        private string _sTraceId = "";
        /// <summary>
        /// 透传
        /// </summary>
        public string sTraceId
        {
            get
            {
                return _sTraceId;
            }
            set
            {
                _sTraceId = value;
            }
        }

        /// <summary>
        /// 标签
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.FilterTag> vTags { get; set; }

        private string _sId = "";
        /// <summary>
        /// 标题标识id 未来可以添加 主播id 视频id为主
        /// </summary>
        public string sId
        {
            get
            {
                return _sId;
            }
            set
            {
                _sId = value;
            }
        }

        /// <summary>
        /// 兴趣标签
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.FilterTag> vInterestTags { get; set; }

        private string _sNickName = "";
        /// <summary>
        /// 视频创建者昵称
        /// </summary>
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        /// <summary>
        /// lUid is a long at tag 16, while iRoomId and iGameId are ints, so values beyond the int
        /// range fit only the uid.
        /// </summary>
        private long _lUid = (long)(0L);
        /// <summary>
        /// 主播uid
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        private int _iRoomId = (int)(0);
        /// <summary>
        /// 直播间id
        /// </summary>
        public int iRoomId
        {
            get
            {
                return _iRoomId;
            }
            set
            {
                _iRoomId = value;
            }
        }

        private int _iGameId = (int)(0);
        /// <summary>
        /// 游戏id
        /// </summary>
        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        private string _sGameName = "";
        /// <summary>
        /// 游戏名称
        /// </summary>
        public string sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                _sGameName = value;
            }
        }

        /// <summary>
        /// M卡信息
        /// </summary>
        public global::ZENTERIX.MCard tMCard { get; set; }

        /// <summary>
        /// Tags run 0 to 13, then 16 and 17, then 25 to 27. Tags 14, 15 and 18 to 24 are not used
        /// by this class, so new fields must avoid every listed number and use the same tag in
        /// ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iContentType, 0);
            _os.Write(sAction, 1, true);
            _os.Write(sCoverUrl, 2, true);
            _os.Write(sTitle, 3, true);
            _os.Write(sSubTitle, 4, true);
            _os.Write(vCornerMarks, 5);
            _os.Write(iViewType, 6);
            _os.Write(sAvatar, 7, true);
            _os.Write(sPreviewUrl, 8, true);
            _os.Write(sTraceId, 9, true);
            _os.Write(vTags, 10);
            _os.Write(sId, 11, true);
            _os.Write(vInterestTags, 12);
            _os.Write(sNickName, 13, true);
            // The jump from tag 13 to 16 is intended. lUid must stay at 16 on both sides, or its
            // value lands in a different property.
            _os.Write(lUid, 16);
            _os.Write(iRoomId, 17);
            // Jumps from 17 to 25. iGameId and sGameName occupy 25 and 26, and the nested tMCard
            // follows at 27.
            _os.Write(iGameId, 25);
            _os.Write(sGameName, 26, true);
            _os.Write(tMCard, 27);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag. The three lists and tMCard are passed in as their current
        /// values, null on a new instance, so an absent tag leaves them null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iContentType = _is.Read(iContentType, 0, false);
            sAction = _is.Read(sAction, 1, false);
            sCoverUrl = _is.Read(sCoverUrl, 2, false);
            sTitle = _is.Read(sTitle, 3, false);
            sSubTitle = _is.Read(sSubTitle, 4, false);
            vCornerMarks = _is.Read(vCornerMarks, 5, false);
            iViewType = _is.Read(iViewType, 6, false);
            sAvatar = _is.Read(sAvatar, 7, false);
            sPreviewUrl = _is.Read(sPreviewUrl, 8, false);
            sTraceId = _is.Read(sTraceId, 9, false);
            vTags = _is.Read(vTags, 10, false);
            sId = _is.Read(sId, 11, false);
            vInterestTags = _is.Read(vInterestTags, 12, false);
            sNickName = _is.Read(sNickName, 13, false);
            lUid = _is.Read(lUid, 16, false);
            iRoomId = _is.Read(iRoomId, 17, false);
            iGameId = _is.Read(iGameId, 25, false);
            sGameName = _is.Read(sGameName, 26, false);
            tMCard = _is.Read(tMCard, 27, false);
        }

        /// <summary>
        /// The list fields are displayed without explicit generic type arguments, unlike the
        /// dictionary and list calls in UserPointExchangeItem. The order matches the tag order.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iContentType, "iContentType");
            _ds.Display(sAction, "sAction");
            _ds.Display(sCoverUrl, "sCoverUrl");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sSubTitle, "sSubTitle");
            _ds.Display(vCornerMarks, "vCornerMarks");
            _ds.Display(iViewType, "iViewType");
            _ds.Display(sAvatar, "sAvatar");
            _ds.Display(sPreviewUrl, "sPreviewUrl");
            _ds.Display(sTraceId, "sTraceId");
            _ds.Display(vTags, "vTags");
            _ds.Display(sId, "sId");
            _ds.Display(vInterestTags, "vInterestTags");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(lUid, "lUid");
            _ds.Display(iRoomId, "iRoomId");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(sGameName, "sGameName");
            _ds.Display(tMCard, "tMCard");
        }
    }

    /// <summary>
    /// Request for one page of recommendations. tId, vContext, tLocation and mpExtInfo are
    /// auto-properties that stay null unless set. Per the existing comment, the first page sends an
    /// empty vContext.
    /// </summary>
    public sealed class UserRecListReq : Wup.Jce.JceStruct
    {
        public UserRecListReq()
        {
        }

        public global::ZENTERIX.UserId tId { get; set; }

        /// <summary>
        /// 翻页用的context, 首页传空vecotr
        /// </summary>
        public global::System.Collections.Generic.List<byte> vContext { get; set; }

        /// <summary>
        /// Tag 2. The documented values 1 and 2 are not checked here, so 0 or other ints are
        /// written as they are.
        /// </summary>
        private int _iContentType = (int)(0);
        /// <summary>
        /// 1 直播 2 视频
        /// </summary>
        public int iContentType
        {
            get
            {
                return _iContentType;
            }
            set
            {
                _iContentType = value;
            }
        }

        private int _iGameId = (int)(0);
        /// <summary>
        /// optional
        /// </summary>
        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        /// <summary>
        /// 地理位置信息
        /// </summary>
        public global::ZENTERIX.LocationPos tLocation { get; set; }

        private string _sFilterTagId = "";
        /// <summary>
        /// 筛选标签过滤
        /// 可选参数
        /// </summary>
        public string sFilterTagId
        {
            get
            {
                return _sFilterTagId;
            }
            set
            {
                _sFilterTagId = value;
            }
        }

        /// <summary>
        /// 附加信息
        /// 可选参数
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, string> mpExtInfo { get; set; }

        /// <summary>
        /// Tags 0 to 5 are contiguous, then mpExtInfo jumps to tag 16. Tags 6 to 15 are not used by
        /// this class.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(vContext, 1);
            _os.Write(iContentType, 2);
            _os.Write(iGameId, 3);
            _os.Write(tLocation, 4);
            _os.Write(sFilterTagId, 5, true);
            _os.Write(mpExtInfo, 16);
        }

        /// <summary>
        /// Same tag numbers as WriteTo. A server-side read of a request that lacks tag 3 leaves
        /// iGameId at its current value, 0 on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = _is.Read(tId, 0, false);
            vContext = _is.Read(vContext, 1, false);
            iContentType = _is.Read(iContentType, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
            tLocation = _is.Read(tLocation, 4, false);
            sFilterTagId = _is.Read(sFilterTagId, 5, false);
            mpExtInfo = _is.Read(mpExtInfo, 16, false);
        }

        /// <summary>
        /// The dictionary uses explicit &lt;string, string&gt; type arguments. Other values are
        /// printed in tag order.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(vContext, "vContext");
            _ds.Display(iContentType, "iContentType");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(tLocation, "tLocation");
            _ds.Display(sFilterTagId, "sFilterTagId");
            _ds.Display<string, string>(mpExtInfo, "mpExtInfo");
        }
    }

    /// <summary>
    /// One page of results. vContext here is tag 0 and has the same List&lt;byte&gt; type as
    /// UserRecListReq.vContext, which that class describes as the paging context. Apart from the
    /// three int flags and sDefaultTagId, all fields are auto-properties that begin as null.
    /// </summary>
    public sealed class UserRecListRsp : Wup.Jce.JceStruct
    {
        public UserRecListRsp()
        {
        }

        public global::System.Collections.Generic.List<byte> vContext { get; set; }

        public global::System.Collections.Generic.List<global::ZENTERIX.UserRecItem> vItems { get; set; }

        /// <summary>
        /// Tag 2. An int flag rather than a bool, so any non-zero value is passed through as it is.
        /// </summary>
        private int _iReset = (int)(0);
        /// <summary>
        /// 是否替换列表
        /// </summary>
        public int iReset
        {
            get
            {
                return _iReset;
            }
            set
            {
                _iReset = value;
            }
        }

        /// <summary>
        /// 筛选标签
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.FilterTag> vChildFilterTags { get; set; }

        /// <summary>
        /// 头部banner信息
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.BannerItem> vBanners { get; set; }

        private int _iViewType = (int)(0);
        /// <summary>
        /// 0 横，1 竖
        /// </summary>
        public int iViewType
        {
            get
            {
                return _iViewType;
            }
            set
            {
                _iViewType = value;
            }
        }

        /// <summary>
        /// 活动运营需求添加
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.ActiveEventInfo> vActiveEventInfo { get; set; }

        /// <summary>
        /// 直播间推荐运营位信息
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.LiveListRecGameItem> vRecGame { get; set; }

        /// <summary>
        /// 或有一些首页通知信息，由后端配置
        /// </summary>
        public global::System.Collections.Generic.List<global::ZENTERIX.MAnnouncement> vAnnouncements { get; set; }

        /// <summary>
        /// Tag 9. Like iReset and iHasVideo, this is an int with no bool conversion in the class.
        /// </summary>
        private int _iHasMore = (int)(0);
        public int iHasMore
        {
            get
            {
                return _iHasMore;
            }
            set
            {
                _iHasMore = value;
            }
        }

        private int _iHasVideo = (int)(0);
        /// <summary>
        /// 是否有视频item
        /// </summary>
        public int iHasVideo
        {
            get
            {
                return _iHasVideo;
            }
            set
            {
                _iHasVideo = value;
            }
        }

        /// <summary>
        /// Tag 11, the only string in the response, written with the extra true argument like the
        /// other strings.
        /// </summary>
        private string _sDefaultTagId = "";
        public string sDefaultTagId
        {
            get
            {
                return _sDefaultTagId;
            }
            set
            {
                _sDefaultTagId = value;
            }
        }

        /// <summary>
        /// Tags 0 through 11 with no gaps. A new field would take tag 12 or higher, with the same
        /// number in ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vContext, 0);
            _os.Write(vItems, 1);
            _os.Write(iReset, 2);
            _os.Write(vChildFilterTags, 3);
            _os.Write(vBanners, 4);
            _os.Write(iViewType, 5);
            _os.Write(vActiveEventInfo, 6);
            _os.Write(vRecGame, 7);
            _os.Write(vAnnouncements, 8);
            _os.Write(iHasMore, 9);
            _os.Write(iHasVideo, 10);
            _os.Write(sDefaultTagId, 11, true);
        }

        /// <summary>
        /// Each list is read with its current value as the fallback, so a response missing tag 1
        /// leaves vItems null on a new instance rather than empty.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vContext = _is.Read(vContext, 0, false);
            vItems = _is.Read(vItems, 1, false);
            iReset = _is.Read(iReset, 2, false);
            vChildFilterTags = _is.Read(vChildFilterTags, 3, false);
            vBanners = _is.Read(vBanners, 4, false);
            iViewType = _is.Read(iViewType, 5, false);
            vActiveEventInfo = _is.Read(vActiveEventInfo, 6, false);
            vRecGame = _is.Read(vRecGame, 7, false);
            vAnnouncements = _is.Read(vAnnouncements, 8, false);
            iHasMore = _is.Read(iHasMore, 9, false);
            iHasVideo = _is.Read(iHasVideo, 10, false);
            sDefaultTagId = _is.Read(sDefaultTagId, 11, false);
        }

        /// <summary>
        /// Prints all twelve fields in tag order under their property names.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(vContext, "vContext");
            _ds.Display(vItems, "vItems");
            _ds.Display(iReset, "iReset");
            _ds.Display(vChildFilterTags, "vChildFilterTags");
            _ds.Display(vBanners, "vBanners");
            _ds.Display(iViewType, "iViewType");
            _ds.Display(vActiveEventInfo, "vActiveEventInfo");
            _ds.Display(vRecGame, "vRecGame");
            _ds.Display(vAnnouncements, "vAnnouncements");
            _ds.Display(iHasMore, "iHasMore");
            _ds.Display(iHasVideo, "iHasVideo");
            _ds.Display(sDefaultTagId, "sDefaultTagId");
        }
    }

    /// <summary>
    /// Notice that carries an int action code and two long user ids at tags 0 to 2. The class
    /// defines no values for iAction and does not check that lFromUid and lToUid differ.
    /// </summary>
    public sealed class UserRelationChangeNotice : Wup.Jce.JceStruct
    {
        public UserRelationChangeNotice()
        {
        }

        private int _iAction = (int)(0);

        public int iAction
        {
            get
            {
                return _iAction;
            }
            set
            {
                _iAction = value;
            }
        }

        /// <summary>
        /// Tag 1. The sender-side uid, a long like lToUid at tag 2.
        /// </summary>
        private long _lFromUid = (long)(0L);

        public long lFromUid
        {
            get
            {
                return _lFromUid;
            }
            set
            {
                _lFromUid = value;
            }
        }

        private long _lToUid = (long)(0L);

        public long lToUid
        {
            get
            {
                return _lToUid;
            }
            set
            {
                _lToUid = value;
            }
        }

        /// <summary>
        /// Three tags, 0 to 2, in ascending order with no gaps.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iAction, 0);
            _os.Write(lFromUid, 1);
            _os.Write(lToUid, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iAction = _is.Read(iAction, 0, false);
            lFromUid = _is.Read(lFromUid, 1, false);
            lToUid = _is.Read(lToUid, 2, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iAction, "iAction");
            _ds.Display(lFromUid, "lFromUid");
            _ds.Display(lToUid, "lToUid");
        }
    }

    /// <summary>
    /// One entry of live viewing history. It wraps a timestamp (tag 0) and three nested info
    /// structs at tags 1 to 3. The nested properties are null until assigned or read.
    /// </summary>
    public sealed class UserViewLiveRecordDetail : Wup.Jce.JceStruct
    {
        public UserViewLiveRecordDetail()
        {
        }

        /// <summary>
        /// Tag 0. No unit or epoch is set in this class; the long value is stored and sent exactly
        /// as given.
        /// </summary>
        private long _lViewTimeStamp = (long)(0L);
        /// <summary>
        /// 观看时间
        /// </summary>
        public long lViewTimeStamp
        {
            get
            {
                return _lViewTimeStamp;
            }
            set
            {
                _lViewTimeStamp = value;
            }
        }

        /// <summary>
        /// 主播信息
        /// </summary>
        public global::ZENTERIX.UserViewLiveRecordPresenterInfo tPresenterInfo { get; set; }

        /// <summary>
        /// 直播间信息
        /// </summary>
        public global::ZENTERIX.UserViewLiveRecordLiveInfo tLiveInfo { get; set; }

        /// <summary>
        /// 用户订阅信息
        /// </summary>
        public global::ZENTERIX.UserViewLiveRecordSubscribeInfo tSubscribeInfo { get; set; }

        /// <summary>
        /// Writes the timestamp, then each nested struct as a single value under its own tag.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lViewTimeStamp, 0);
            _os.Write(tPresenterInfo, 1);
            _os.Write(tLiveInfo, 2);
            _os.Write(tSubscribeInfo, 3);
        }

        /// <summary>
        /// Reads the same four tags. A missing nested tag leaves that property at its current
        /// value, null on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lViewTimeStamp = _is.Read(lViewTimeStamp, 0, false);
            tPresenterInfo = _is.Read(tPresenterInfo, 1, false);
            tLiveInfo = _is.Read(tLiveInfo, 2, false);
            tSubscribeInfo = _is.Read(tSubscribeInfo, 3, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lViewTimeStamp, "lViewTimeStamp");
            _ds.Display(tPresenterInfo, "tPresenterInfo");
            _ds.Display(tLiveInfo, "tLiveInfo");
            _ds.Display(tSubscribeInfo, "tSubscribeInfo");
        }
    }

    /// <summary>
    /// Live-room state inside UserViewLiveRecordDetail, tags 0 to 4. iIsLiving is an int flag, and
    /// the class does not convert it to a bool.
    /// </summary>
    public sealed class UserViewLiveRecordLiveInfo : Wup.Jce.JceStruct
    {
        public UserViewLiveRecordLiveInfo()
        {
        }

        private int _iIsLiving = (int)(0);
        /// <summary>
        /// 是否在直播
        /// </summary>
        public int iIsLiving
        {
            get
            {
                return _iIsLiving;
            }
            set
            {
                _iIsLiving = value;
            }
        }

        private int _iRoomId = (int)(0);
        /// <summary>
        /// 直播间id
        /// </summary>
        public int iRoomId
        {
            get
            {
                return _iRoomId;
            }
            set
            {
                _iRoomId = value;
            }
        }

        private string _sLiveDesc = "";
        /// <summary>
        /// 直播标题
        /// </summary>
        public string sLiveDesc
        {
            get
            {
                return _sLiveDesc;
            }
            set
            {
                _sLiveDesc = value;
            }
        }

        private string _sGameName = "";
        /// <summary>
        /// 游戏名称
        /// </summary>
        public string sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                _sGameName = value;
            }
        }

        private int _iGameId = (int)(0);
        /// <summary>
        /// 游戏id
        /// </summary>
        public int iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        /// <summary>
        /// The two strings are tags 2 and 3, each with the extra true argument; the ints use plain
        /// two-argument writes.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iIsLiving, 0);
            _os.Write(iRoomId, 1);
            _os.Write(sLiveDesc, 2, true);
            _os.Write(sGameName, 3, true);
            _os.Write(iGameId, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iIsLiving = _is.Read(iIsLiving, 0, false);
            iRoomId = _is.Read(iRoomId, 1, false);
            sLiveDesc = _is.Read(sLiveDesc, 2, false);
            sGameName = _is.Read(sGameName, 3, false);
            iGameId = _is.Read(iGameId, 4, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iIsLiving, "iIsLiving");
            _ds.Display(iRoomId, "iRoomId");
            _ds.Display(sLiveDesc, "sLiveDesc");
            _ds.Display(sGameName, "sGameName");
            _ds.Display(iGameId, "iGameId");
        }
    }

    /// <summary>
    /// Streamer identity inside UserViewLiveRecordDetail: a long id at tag 0 and two strings at
    /// tags 1 and 2.
    /// </summary>
    public sealed class UserViewLiveRecordPresenterInfo : Wup.Jce.JceStruct
    {
        public UserViewLiveRecordPresenterInfo()
        {
        }

        private long _lPid = (long)(0L);
        /// <summary>
        /// 主播id
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        private string _sNickName = "";
        /// <summary>
        /// 主播昵称
        /// </summary>
        public string sNickName
        {
            get
            {
                return _sNickName;
            }
            set
            {
                _sNickName = value;
            }
        }

        private string _sAvatarUrl = "";
        /// <summary>
        /// 主播头像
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

        /// <summary>
        /// Three tags, 0 to 2. The id comes first, then the nickname and the avatar URL.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sAvatarUrl, 2, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
        }
    }

    /// <summary>
    /// Holds a single int under tag 0. The existing comment documents 1 and 0; other values are not
    /// rejected.
    /// </summary>
    public sealed class UserViewLiveRecordSubscribeInfo : Wup.Jce.JceStruct
    {
        public UserViewLiveRecordSubscribeInfo()
        {
        }

        private int _iRelation = (int)(0);
        /// <summary>
        /// 关系，1 已订阅 0 未订阅
        /// </summary>
        public int iRelation
        {
            get
            {
                return _iRelation;
            }
            set
            {
                _iRelation = value;
            }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iRelation, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iRelation = _is.Read(iRelation, 0, false);
        }

        /// <summary>
        /// Builds the displayer inline and prints the one field, since there is nothing else to
        /// display.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(iRelation, "iRelation");
        }
    }

    /// <summary>
    /// One entry of video viewing history. lVid (tag 0) and tVideoInfo (tag 2) are stored side by
    /// side, and the class does not check that they describe the same video. tVideoInfo starts
    /// null.
    /// </summary>
    public sealed class UserViewVideoRecord : Wup.Jce.JceStruct
    {
        public UserViewVideoRecord()
        {
        }

        private long _lVid = (long)(0L);
        /// <summary>
        /// 视频id
        /// </summary>
        public long lVid
        {
            get
            {
                return _lVid;
            }
            set
            {
                _lVid = value;
            }
        }

        /// <summary>
        /// Tag 1. Named lViewTime here but lViewTimeStamp in UserViewLiveRecordDetail; both are
        /// plain longs with no unit defined in this file.
        /// </summary>
        private long _lViewTime = (long)(0L);
        /// <summary>
        /// 观看时间
        /// </summary>
        public long lViewTime
        {
            get
            {
                return _lViewTime;
            }
            set
            {
                _lViewTime = value;
            }
        }

        /// <summary>
        /// 视频信息
        /// </summary>
        public global::ZENTERIX.VideoInfo tVideoInfo { get; set; }

        /// <summary>
        /// Tags 0 to 2 in order. The nested VideoInfo is written as one value under tag 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lVid, 0);
            _os.Write(lViewTime, 1);
            _os.Write(tVideoInfo, 2);
        }

        /// <summary>
        /// An absent tag 2 leaves tvideo data at its current value, null on a new instance, while
        /// the two longs fall back to 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lVid = _is.Read(lVid, 0, false);
            lViewTime = _is.Read(lViewTime, 1, false);
            tVideoInfo = _is.Read(tVideoInfo, 2, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lVid, "lVid");
            _ds.Display(lViewTime, "lViewTime");
            _ds.Display(tVideoInfo, "tVideoInfo");
        }
    }
}

/*
 * Defines Jce-serializable message structs for coupons, discounts, orders and order requests and
 * responses, each mapping its properties to numbered wire tags. Each class overrides WriteTo,
 * ReadFrom and Display from JceStruct and visits its fields in the same order in all three. The
 * structs nest into one tree: ACGetOrderInfoBatchRsp holds a list of ACOrderInfo, each ACOrderInfo
 * holds an ACOrderBase and an ACOrderDes, and ACOrderBase in turn holds a discount breakdown and
 * an ACCouponInfo that pairs an ACCouponBase with an ACCouponStatuInfo. Instances share no state;
 * each owns its field values. ReadFrom gives any field whose tag is absent the value it held
 * before the call.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Coupon definition with thirteen scalar fields on tags 0 through 12, in declaration order,
    /// and no nested structs; ACCouponInfo carries it at tag 0.
    /// </summary>
    public sealed class ACCouponBase : JceStruct
    {
        public ACCouponBase()
        {
        }

        /// <summary>
        /// Backing fields start at the values a fresh instance keeps when a tag is missing from the
        /// input: zero for numbers and an empty string, not null, for text.
        /// </summary>
        private long _lCid = default;
        private long _lCreateTime = default;
        private string _sName = "";
        private int _iPrice = default;
        private int _iThreshold = default;
        private long _lEndTime = default;
        private long _lBgnTime = default;
        private int _iDispathType = default;
        private long _lPid = default;
        private long _lPidZenterix = default;
        private string _sGroupId = "";
        private string _sCouponUrl = "";
        private long _lPayUid = default;

        public long lCid
        {
            get { return _lCid;}
            set { _lCid = value;}
        }

        public long lCreateTime
        {
            get { return _lCreateTime;}
            set { _lCreateTime = value;}
        }

        public string sName
        {
            get { return _sName;}
            set { _sName = value;}
        }

        public int iPrice
        {
            get { return _iPrice;}
            set { _iPrice = value;}
        }

        public int iThreshold
        {
            get { return _iThreshold;}
            set { _iThreshold = value;}
        }

        public long lEndTime
        {
            get { return _lEndTime;}
            set { _lEndTime = value;}
        }

        public long lBgnTime
        {
            get { return _lBgnTime;}
            set { _lBgnTime = value;}
        }

        public int iDispathType
        {
            get { return _iDispathType;}
            set { _iDispathType = value;}
        }

        public long lPid
        {
            get { return _lPid;}
            set { _lPid = value;}
        }

        public long lPidZenterix
        {
            get { return _lPidZenterix;}
            set { _lPidZenterix = value;}
        }

        public string sGroupId
        {
            get { return _sGroupId;}
            set { _sGroupId = value;}
        }

        public string sCouponUrl
        {
            get { return _sCouponUrl;}
            set { _sCouponUrl = value;}
        }

        public long lPayUid
        {
            get { return _lPayUid;}
            set { _lPayUid = value;}
        }

        /// <summary>
        /// The tag given to each Write is what a reader matches on, not the call order, so
        /// renumbering a field here without the same change in ReadFrom and in the peer's
        /// definition makes that field decode into the wrong slot or not at all.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lCid, 0);
            _os.Write(this.lCreateTime, 1);
            _os.Write(this.sName, 2);
            _os.Write(this.iPrice, 3);
            _os.Write(this.iThreshold, 4);
            _os.Write(this.lEndTime, 5);
            _os.Write(this.lBgnTime, 6);
            _os.Write(this.iDispathType, 7);
            _os.Write(this.lPid, 8);
            _os.Write(this.lPidZenterix, 9);
            _os.Write(this.sGroupId, 10);
            _os.Write(this.sCouponUrl, 11);
            _os.Write(this.lPayUid, 12);
        }

        /// <summary>
        /// Each Read passes the current value as its fallback with required set to false, so a
        /// missing tag leaves the field as it was instead of raising an error; for example, a
        /// stream holding only tag 2 updates sName and leaves the other twelve fields untouched.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lCid = _is.Read(this.lCid, 0, false);
            this.lCreateTime = _is.Read(this.lCreateTime, 1, false);
            this.sName = _is.Read(this.sName, 2, false);
            this.iPrice = _is.Read(this.iPrice, 3, false);
            this.iThreshold = _is.Read(this.iThreshold, 4, false);
            this.lEndTime = _is.Read(this.lEndTime, 5, false);
            this.lBgnTime = _is.Read(this.lBgnTime, 6, false);
            this.iDispathType = _is.Read(this.iDispathType, 7, false);
            this.lPid = _is.Read(this.lPid, 8, false);
            this.lPidZenterix = _is.Read(this.lPidZenterix, 9, false);
            this.sGroupId = _is.Read(this.sGroupId, 10, false);
            this.sCouponUrl = _is.Read(this.sCouponUrl, 11, false);
            this.lPayUid = _is.Read(this.lPayUid, 12, false);
        }

        /// <summary>
        /// Appends one labelled entry per field through JceDisplayer at the given nesting level, in
        /// the same order as WriteTo; it only formats text and changes no field.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lCid, "lCid");
            _ds.Display(this.lCreateTime, "lCreateTime");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.iPrice, "iPrice");
            _ds.Display(this.iThreshold, "iThreshold");
            _ds.Display(this.lEndTime, "lEndTime");
            _ds.Display(this.lBgnTime, "lBgnTime");
            _ds.Display(this.iDispathType, "iDispathType");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lPidZenterix, "lPidZenterix");
            _ds.Display(this.sGroupId, "sGroupId");
            _ds.Display(this.sCouponUrl, "sCouponUrl");
            _ds.Display(this.lPayUid, "lPayUid");
        }
    }
    /// <summary>
    /// Pairs a coupon definition at tag 0 with its status record at tag 1; ACOrderBase embeds this
    /// pair at its tag 26.
    /// </summary>
    public sealed class ACCouponInfo : JceStruct
    {
        public ACCouponInfo()
        {
        }

        /// <summary>
        /// Both nested references start as null, so a fresh instance carries no coupon data until a
        /// caller or ReadFrom assigns them.
        /// </summary>
        public ACCouponBase tCP { get; set; } = null;

        public ACCouponStatuInfo tInfo { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            // Nested structs are written as tagged sub-structures, with their own WriteTo
            // supplying the inner fields and inner tags.
            _os.Write(this.tCP, 0);
            _os.Write(this.tInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The cast narrows the stream's return value back to the property's type; if the
            // stream yielded an object of another type the cast would throw InvalidCastException.
            this.tCP = (ACCouponBase) _is.Read(this.tCP, 0, false);
            this.tInfo = (ACCouponStatuInfo) _is.Read(this.tInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Nested structs are handed to JceDisplayer under their field names, which lays out
            // their content beneath this struct's level.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tCP, "tCP");
            _ds.Display(this.tInfo, "tInfo");
        }
    }
    /// <summary>
    /// Status record for one coupon, seven fields on tags 0 to 6, carried at tag 1 of ACCouponInfo.
    /// </summary>
    public sealed class ACCouponStatuInfo : JceStruct
    {
        public ACCouponStatuInfo()
        {
        }

        /// <summary>
        /// Numeric fields default to zero and strings to empty, matching what a read with the tag
        /// absent leaves on a new instance.
        /// </summary>
        private int _iStatus = default;
        private string _sId = "";
        private long _lGetTime = default;
        private string _sOid = "";
        private long _lUid = default;
        private string _sCouponUrl = "";
        private long _lUseTime = default;

        public int iStatus
        {
            get { return _iStatus;}
            set { _iStatus = value;}
        }

        public string sId
        {
            get { return _sId;}
            set { _sId = value;}
        }

        public long lGetTime
        {
            get { return _lGetTime;}
            set { _lGetTime = value;}
        }

        public string sOid
        {
            get { return _sOid;}
            set { _sOid = value;}
        }

        public long lUid
        {
            get { return _lUid;}
            set { _lUid = value;}
        }

        public string sCouponUrl
        {
            get { return _sCouponUrl;}
            set { _sCouponUrl = value;}
        }

        public long lUseTime
        {
            get { return _lUseTime;}
            set { _lUseTime = value;}
        }

        /// <summary>
        /// Tags restart at 0 inside every struct, so tag 5 here, sCouponUrl, is unrelated to tag 5
        /// of ACCouponBase; a tag only has to be unique within one struct.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iStatus, 0);
            _os.Write(this.sId, 1);
            _os.Write(this.lGetTime, 2);
            _os.Write(this.sOid, 3);
            _os.Write(this.lUid, 4);
            _os.Write(this.sCouponUrl, 5);
            _os.Write(this.lUseTime, 6);
        }

        /// <summary>
        /// Reading into an instance that already holds data keeps the old value for every tag the
        /// stream lacks, so a fresh instance is needed whenever stale values must not survive a
        /// read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iStatus = _is.Read(this.iStatus, 0, false);
            this.sId = _is.Read(this.sId, 1, false);
            this.lGetTime = _is.Read(this.lGetTime, 2, false);
            this.sOid = _is.Read(this.sOid, 3, false);
            this.lUid = _is.Read(this.lUid, 4, false);
            this.sCouponUrl = _is.Read(this.sCouponUrl, 5, false);
            this.lUseTime = _is.Read(this.lUseTime, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // The labels passed here are plain text for display and take no part in encoding or
            // decoding.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.sId, "sId");
            _ds.Display(this.lGetTime, "lGetTime");
            _ds.Display(this.sOid, "sOid");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sCouponUrl, "sCouponUrl");
            _ds.Display(this.lUseTime, "lUseTime");
        }
    }
    /// <summary>
    /// Request carrying a UserId struct at tag 0 and an identifier string at tag 1.
    /// </summary>
    public sealed class ACCTAffirmFinishReq : JceStruct
    {
        public ACCTAffirmFinishReq()
        {
        }

        /// <summary>
        /// Unlike sId, which starts as an empty string, the nested tId starts as null.
        /// </summary>
        public UserId tId { get; set; } = null;

        private string _sId = "";

        public string sId
        {
            get { return _sId;}
            set { _sId = value;}
        }

        /// <summary>
        /// Writes the user struct first and the identifier second, in ascending tag order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The user struct is read and cast back to UserId; its inner fields are filled by its
            // own ReadFrom.
            this.tId = (UserId) _is.Read(this.tId, 0, false);
            this.sId = _is.Read(this.sId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Formats the nested user struct under the label tId and then the identifier string.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.sId, "sId");
        }
    }
    /// <summary>
    /// Response with a single field, an ACCommRsp at tag 0.
    /// </summary>
    public sealed class ACCTAffirmFinishRsp : JceStruct
    {
        public ACCTAffirmFinishRsp()
        {
        }

        /// <summary>
        /// Starts as null; after ReadFrom it holds whatever the stream produced for tag 0.
        /// </summary>
        public ACCommRsp tRet { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            // The whole response body is the one nested struct, so the encoded form is just tag 0
            // wrapping that struct's own fields.
            _os.Write(this.tRet, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Cast back to ACCommRsp because the stream's struct read does not return the concrete
            // type.
            this.tRet = (ACCommRsp) _is.Read(this.tRet, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tRet, "tRet");
        }
    }
    /// <summary>
    /// Price breakdown of four integers and a unit string, carried at tag 23 of ACOrderBase.
    /// </summary>
    public sealed class ACDiscountsPriceInfo : JceStruct
    {
        public ACDiscountsPriceInfo()
        {
        }

        /// <summary>
        /// _sUnit is declared first but written last, at tag 4; declaration order has no effect on
        /// the wire, only the tag passed to Write does.
        /// </summary>
        private string _sUnit = "";
        private int _iType = default;
        private int _iDiscount = default;
        private int _iDiscountPrice = default;
        private int _iSrcPrice = default;

        public int iType
        {
            get { return _iType;}
            set { _iType = value;}
        }

        public int iDiscount
        {
            get { return _iDiscount;}
            set { _iDiscount = value;}
        }

        public int iDiscountPrice
        {
            get { return _iDiscountPrice;}
            set { _iDiscountPrice = value;}
        }

        public int iSrcPrice
        {
            get { return _iSrcPrice;}
            set { _iSrcPrice = value;}
        }

        public string sUnit
        {
            get { return _sUnit;}
            set { _sUnit = value;}
        }

        /// <summary>
        /// Integers go out on tags 0 to 3 and the unit string on tag 4; nothing here checks that
        /// the discounted price and the source price agree with iDiscount, they are sent as set.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            _os.Write(this.iDiscount, 1);
            _os.Write(this.iDiscountPrice, 2);
            _os.Write(this.iSrcPrice, 3);
            _os.Write(this.sUnit, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each field falls back to its current value when its tag is missing, so an absent
            // sUnit stays an empty string on a new instance.
            this.iType = _is.Read(this.iType, 0, false);
            this.iDiscount = _is.Read(this.iDiscount, 1, false);
            this.iDiscountPrice = _is.Read(this.iDiscountPrice, 2, false);
            this.iSrcPrice = _is.Read(this.iSrcPrice, 3, false);
            this.sUnit = _is.Read(this.sUnit, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display order follows the tag order, so sUnit appears last even though its field is
            // declared first.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.iDiscount, "iDiscount");
            _ds.Display(this.iDiscountPrice, "iDiscountPrice");
            _ds.Display(this.iSrcPrice, "iSrcPrice");
            _ds.Display(this.sUnit, "sUnit");
        }
    }
    /// <summary>
    /// Batch order query: a UserId at tag 0, a list of order id strings at tag 1 and four integer
    /// options on tags 2 to 5.
    /// </summary>
    public sealed class ACGetOrderInfoBatchReq : JceStruct
    {
        public ACGetOrderInfoBatchReq()
        {
        }

        public UserId tId { get; set; } = null;

        /// <summary>
        /// The id list starts as null and is written as a Jce list at tag 1, so its element type,
        /// string, has to match the peer's declaration for the list to decode.
        /// </summary>
        public List<string> vOrderIds { get; set; } = null;

        /// <summary>
        /// The four option fields are plain integers starting at zero; this code gives no meaning
        /// to their values and passes them through unchanged.
        /// </summary>
        private int _iGetComplain = default;
        private int _iGetUserAndSkill = default;
        private int _iGetEvaluate = default;
        private int _iGetContext = default;

        public int iGetComplain
        {
            get { return _iGetComplain;}
            set { _iGetComplain = value;}
        }

        public int iGetUserAndSkill
        {
            get { return _iGetUserAndSkill;}
            set { _iGetUserAndSkill = value;}
        }

        public int iGetEvaluate
        {
            get { return _iGetEvaluate;}
            set { _iGetEvaluate = value;}
        }

        public int iGetContext
        {
            get { return _iGetContext;}
            set { _iGetContext = value;}
        }

        /// <summary>
        /// Writes the user struct, then the list, then the four options, each on its own fixed tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.vOrderIds, 1);
            _os.Write(this.iGetComplain, 2);
            _os.Write(this.iGetUserAndSkill, 3);
            _os.Write(this.iGetEvaluate, 4);
            _os.Write(this.iGetContext, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId) _is.Read(this.tId, 0, false);
            // The list comes back from the stream untyped and is cast to List<string>; a list of
            // another element type would make the cast throw.
            this.vOrderIds = (List<string>) _is.Read(this.vOrderIds, 1, false);
            this.iGetComplain = _is.Read(this.iGetComplain, 2, false);
            this.iGetUserAndSkill = _is.Read(this.iGetUserAndSkill, 3, false);
            this.iGetEvaluate = _is.Read(this.iGetEvaluate, 4, false);
            this.iGetContext = _is.Read(this.iGetContext, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Formats the list under vOrderIds so each contained id is shown beneath that label.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.vOrderIds, "vOrderIds");
            _ds.Display(this.iGetComplain, "iGetComplain");
            _ds.Display(this.iGetUserAndSkill, "iGetUserAndSkill");
            _ds.Display(this.iGetEvaluate, "iGetEvaluate");
            _ds.Display(this.iGetContext, "iGetContext");
        }
    }
    /// <summary>
    /// Batch result with a list of ACOrderInfo at tag 0 and a message string at tag 1.
    /// </summary>
    public sealed class ACGetOrderInfoBatchRsp : JceStruct
    {
        public ACGetOrderInfoBatchRsp()
        {
        }

        /// <summary>
        /// Each element of this list is a complete ACOrderInfo, so encoding the list walks every
        /// nested struct of every order.
        /// </summary>
        public List<ACOrderInfo> vOrderList { get; set; } = null;

        private string _sMessage = "";

        public string sMessage
        {
            get { return _sMessage;}
            set { _sMessage = value;}
        }

        /// <summary>
        /// The list is written before the message string, following the tag order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vOrderList, 0);
            _os.Write(this.sMessage, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The cast to List<ACOrderInfo> has to name the same element type that the stream
            // decodes, or it throws.
            this.vOrderList = (List<ACOrderInfo>) _is.Read(this.vOrderList, 0, false);
            this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Displays the whole order list, including the nested structs of each entry, before
            // the message string.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vOrderList, "vOrderList");
            _ds.Display(this.sMessage, "sMessage");
        }
    }
    /// <summary>
    /// Core order record with 27 tagged fields from tag 0 to tag 28, including nested status,
    /// history, discount and coupon data; ACOrderInfo carries it at tag 3.
    /// </summary>
    public sealed class ACOrderBase : JceStruct
    {
        public ACOrderBase()
        {
        }

        /// <summary>
        /// Backing fields; strings start empty and numbers at zero, and the string fields declared
        /// further down follow the same rule.
        /// </summary>
        private string _sId = "";
        private long _lCreateTime = default;
        private int _iPrice = default;
        private int _iNum = default;
        /// <summary>
        /// _iCost and _iServiceTime are 64-bit fields and go through the long overloads of Write
        /// and Read, so values outside the int range survive a round trip.
        /// </summary>
        private long _iCost = default;
        private int _iStatus = default;
        private long _iServiceTime = default;
        private int _iCurStatusReason = default;
        private long _lRemain = default;
        private long _lMasterUid = default;
        private long _lCustomerUid = default;
        private int _iSkillId = default;
        private long _lFinishTime = default;
        private int _iSrcType = default;
        /// <summary>
        /// _lCid and _iDisType have no initializer but still start at zero, as every C# field does.
        /// </summary>
        private long _lCid;
        private int _iDisType;

        public string sId
        {
            get { return _sId;}
            set { _sId = value;}
        }

        public long lCreateTime
        {
            get { return _lCreateTime;}
            set { _lCreateTime = value;}
        }

        /// <summary>
        ///  状态理由数组,流水数组
        /// </summary>
        public ACStatusExtList tSatusExtList { get; set; } = null;

        /// <summary>
        ///  单价
        /// </summary>
        public int iPrice
        {
            get { return _iPrice;}
            set { _iPrice = value;}
        }

        /// <summary>
        ///  数量
        /// </summary>
        public int iNum
        {
            get { return _iNum;}
            set { _iNum = value;}
        }

        /// <summary>
        ///  总价 - 优惠
        /// </summary>
        public long iCost
        {
            // Nothing in this class computes iCost from iPrice and iNum; the value written is
            // whatever a caller assigned.
            get { return _iCost;}
            set { _iCost = value;}
        }

        /// <summary>
        ///  状态
        /// </summary>
        public int iStatus
        {
            get { return _iStatus;}
            set { _iStatus = value;}
        }

        /// <summary>
        ///  服务时长
        /// </summary>
        public long iServiceTime
        {
            get { return _iServiceTime;}
            set { _iServiceTime = value;}
        }

        /// <summary>
        ///  当前流水原因
        /// </summary>
        public int iCurStatusReason
        {
            get { return _iCurStatusReason;}
            set { _iCurStatusReason = value;}
        }

        /// <summary>
        ///  余额
        /// </summary>
        public long lRemain
        {
            // lRemain is stored and sent as given; no code here derives it from the price fields.
            get { return _lRemain;}
            set { _lRemain = value;}
        }

        public long lMasterUid
        {
            get { return _lMasterUid;}
            set { _lMasterUid = value;}
        }

        public long lCustomerUid
        {
            get { return _lCustomerUid;}
            set { _lCustomerUid = value;}
        }

        /// <summary>
        ///  支付流水Id
        /// </summary>
        private string _sPayId = "";

        public string sPayId
        {
            get { return _sPayId;}
            set { _sPayId = value;}
        }

        /// <summary>
        ///  技能id
        /// </summary>
        public int iSkillId
        {
            get { return _iSkillId;}
            set { _iSkillId = value;}
        }

        /// <summary>
        ///  退款流水ID
        /// </summary>
        private string _sRefundId = "";

        public string sRefundId
        {
            get { return _sRefundId;}
            set { _sRefundId = value;}
        }

        public long lFinishTime
        {
            get { return _lFinishTime;}
            set { _lFinishTime = value;}
        }

        /// <summary>
        ///  订单来源
        /// </summary>
        public int iSrcType
        {
            get { return _iSrcType;}
            set { _iSrcType = value;}
        }

        public long lCid
        {
            get { return _lCid; }
            set { _lCid = value; }
        }

        /// <summary>
        ///  订单来源扩展字段
        /// </summary>
        private string _sSrcExt = "";

        public string sSrcExt
        {
            get { return _sSrcExt;}
            set { _sSrcExt = value;}
        }

        /// <summary>
        ///  订单历史, 为了防止一个订单状态改变多次. 这个字段只用于后台存储. 客户端接口使用 vHistory. 这样比较好看
        /// </summary>
        private string _sHistory = "";

        public string sHistory
        {
            get { return _sHistory;}
            set { _sHistory = value;}
        }

        /// <summary>
        ///  扩展信息
        /// </summary>
        private string _sExt = "";

        public string sExt
        {
            get { return _sExt;}
            set { _sExt = value;}
        }

        /// <summary>
        ///  订单历史
        /// </summary>
        public List<ACStatusExt> vHistory { get; set; } = null;

        /// <summary>
        ///感谢明细
        /// </summary>
        public ACDiscountsPriceInfo tDisc { get; set; } = null;

        /// <summary>
        ///优惠类型
        /// </summary>
        public int iDisType 
        {
            get { return _iDisType; }
            set { _iDisType = value; } 
        }

        /// <summary>
        ///优惠券明细
        /// </summary>
        public ACCouponInfo tCP { get; set; } = null;

        /// <summary>
        /// 付费状态
        /// </summary>
        public int iPayStatus { get; set; } = default;

        /// <summary>
        /// 退款状态
        /// </summary>
        public int iRefundStatus { get; set; } = default;

        /// <summary>
        /// Tags run 0 to 20, then 22, 23 and 25 to 28; the two struct-typed history fields travel
        /// on tags 2 and 22 and are encoded independently of each other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sId, 0);
            _os.Write(this.lCreateTime, 1);
            _os.Write(this.tSatusExtList, 2);
            _os.Write(this.iPrice, 3);
            _os.Write(this.iNum, 4);
            _os.Write(this.iCost, 5);
            _os.Write(this.iStatus, 6);
            _os.Write(this.iServiceTime, 7);
            _os.Write(this.iCurStatusReason, 8);
            _os.Write(this.lRemain, 9);
            _os.Write(this.lMasterUid, 10);
            _os.Write(this.lCustomerUid, 11);
            _os.Write(this.sPayId, 12);
            _os.Write(this.iSkillId, 13);
            _os.Write(this.sRefundId, 14);
            _os.Write(this.lFinishTime, 15);
            _os.Write(this.iSrcType, 16);
            _os.Write(this.sSrcExt, 17);
            _os.Write(this.lCid, 18);
            _os.Write(this.sHistory, 19);
            _os.Write(this.sExt, 20);
            // No field is written on tag 21 or 24, so the numbering has gaps; a field added on
            // either tag must use the same number in WriteTo, ReadFrom and the peer's definition.
            _os.Write(this.vHistory, 22);
            _os.Write(this.tDisc, 23);
            _os.Write(this.iDisType, 25);
            _os.Write(this.tCP, 26);
            _os.Write(this.iPayStatus, 27);
            _os.Write(this.iRefundStatus, 28);
        }

        /// <summary>
        /// Reads follow ascending tag order, the order in which the Jce input stream moves forward
        /// through the encoded fields; for example, a stream with only tags 0, 6 and 27 sets sId,
        /// iStatus and iPayStatus, and every other field keeps its prior value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sId = _is.Read(this.sId, 0, false);
            this.lCreateTime = _is.Read(this.lCreateTime, 1, false);
            this.tSatusExtList = (ACStatusExtList) _is.Read(this.tSatusExtList, 2, false);
            this.iPrice = _is.Read(this.iPrice, 3, false);
            this.iNum = _is.Read(this.iNum, 4, false);
            this.iCost = _is.Read(this.iCost, 5, false);
            this.iStatus = _is.Read(this.iStatus, 6, false);
            this.iServiceTime = _is.Read(this.iServiceTime, 7, false);
            this.iCurStatusReason = _is.Read(this.iCurStatusReason, 8, false);
            this.lRemain = _is.Read(this.lRemain, 9, false);
            this.lMasterUid = _is.Read(this.lMasterUid, 10, false);
            this.lCustomerUid = _is.Read(this.lCustomerUid, 11, false);
            this.sPayId = _is.Read(this.sPayId, 12, false);
            this.iSkillId = _is.Read(this.iSkillId, 13, false);
            this.sRefundId = _is.Read(this.sRefundId, 14, false);
            this.lFinishTime = _is.Read(this.lFinishTime, 15, false);
            this.iSrcType = _is.Read(this.iSrcType, 16, false);
            this.sSrcExt = _is.Read(this.sSrcExt, 17, false);
            this.lCid = _is.Read(this.lCid, 18, false);
            this.sHistory = _is.Read(this.sHistory, 19, false);
            this.sExt = _is.Read(this.sExt, 20, false);
            // The history list is cast to List<ACStatusExt>; its elements are structs decoded by
            // their own ReadFrom.
            this.vHistory = (List<ACStatusExt>) _is.Read(this.vHistory, 22, false);
            // The discount and coupon structs are cast back to their concrete types, and their
            // inner fields come from their own ReadFrom calls.
            this.tDisc = (ACDiscountsPriceInfo)_is.Read(this.tDisc, 23, false);
            this.iDisType = _is.Read(this.iDisType, 25, false);
            this.tCP = (ACCouponInfo)_is.Read(this.tCP, 26, false);
            // The two auto-properties at the end use the same fallback rule as the backing-field
            // properties and stay zero when their tags are missing.
            this.iPayStatus = _is.Read(this.iPayStatus, 27, false);
            this.iRefundStatus = _is.Read(this.iRefundStatus, 28, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Lists every field in write order, nested structs and lists included, so the output
            // mirrors the encoded layout apart from the tag numbers.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sId, "sId");
            _ds.Display(this.lCreateTime, "lCreateTime");
            _ds.Display(this.tSatusExtList, "tSatusExtList");
            _ds.Display(this.iPrice, "iPrice");
            _ds.Display(this.iNum, "iNum");
            _ds.Display(this.iCost, "iCost");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.iServiceTime, "iServiceTime");
            _ds.Display(this.iCurStatusReason, "iCurStatusReason");
            _ds.Display(this.lRemain, "lRemain");
            _ds.Display(this.lMasterUid, "lMasterUid");
            _ds.Display(this.lCustomerUid, "lCustomerUid");
            _ds.Display(this.sPayId, "sPayId");
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.sRefundId, "sRefundId");
            _ds.Display(this.lFinishTime, "lFinishTime");
            _ds.Display(this.iSrcType, "iSrcType");
            _ds.Display(this.sSrcExt, "sSrcExt");
            _ds.Display(this.lCid, "lCid");
            _ds.Display(this.sHistory, "sHistory");
            _ds.Display(this.sExt, "sExt");
            _ds.Display(this.vHistory, "vHistory");
            _ds.Display(this.tDisc, "tDisc");
            _ds.Display(this.iDisType, "iDisType");
            _ds.Display(this.tCP, "tCP");
            _ds.Display(this.iPayStatus, "iPayStatus");
            _ds.Display(this.iRefundStatus, "iRefundStatus");
        }
    }
    /// <summary>
    /// Five display strings on tags 0 to 4, carried at tag 10 of ACOrderInfo.
    /// </summary>
    public sealed class ACOrderDes : JceStruct
    {
        public ACOrderDes()
        {
        }

        /// <summary>
        /// Every field starts as an empty string, so a read that lacks some tags leaves those texts
        /// empty rather than null.
        /// </summary>
        private string _sStatuTitle = "";
        private string _sStatuSubhead = "";
        private string _sServiceTitle = "";
        private string _sServiceId = "";
        private string _sServiceDesc = "";

        public string sStatuTitle
        {
            get { return _sStatuTitle;}
            set { _sStatuTitle = value;}
        }

        public string sStatuSubhead
        {
            get { return _sStatuSubhead;}
            set { _sStatuSubhead = value;}
        }

        public string sServiceTitle
        {
            get { return _sServiceTitle;}
            set { _sServiceTitle = value;}
        }

        public string sServiceId
        {
            get { return _sServiceId;}
            set { _sServiceId = value;}
        }

        public string sServiceDesc
        {
            get { return _sServiceDesc;}
            set { _sServiceDesc = value;}
        }

        /// <summary>
        /// Writes the five strings in ascending tag order; each Write's tag is fixed, so reordering
        /// these lines would not change which tag a field uses.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sStatuTitle, 0);
            _os.Write(this.sStatuSubhead, 1);
            _os.Write(this.sServiceTitle, 2);
            _os.Write(this.sServiceId, 3);
            _os.Write(this.sServiceDesc, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each string falls back to its current value when its tag is absent, so partial input
            // fills only the texts it contains.
            this.sStatuTitle = _is.Read(this.sStatuTitle, 0, false);
            this.sStatuSubhead = _is.Read(this.sStatuSubhead, 1, false);
            this.sServiceTitle = _is.Read(this.sServiceTitle, 2, false);
            this.sServiceId = _is.Read(this.sServiceId, 3, false);
            this.sServiceDesc = _is.Read(this.sServiceDesc, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Labels match the property names, so the output can be read against the tag list of
            // WriteTo.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sStatuTitle, "sStatuTitle");
            _ds.Display(this.sStatuSubhead, "sStatuSubhead");
            _ds.Display(this.sServiceTitle, "sServiceTitle");
            _ds.Display(this.sServiceId, "sServiceId");
            _ds.Display(this.sServiceDesc, "sServiceDesc");
        }
    }
    /// <summary>
    /// Aggregates one order's participants, skill detail, ACOrderBase, complaint info, four
    /// strings, an integer list and ACOrderDes on tags 0 to 10; it is the element type of the list
    /// in ACGetOrderInfoBatchRsp.
    /// </summary>
    public sealed class ACOrderInfo : JceStruct
    {
        public ACOrderInfo()
        {
        }

        /// <summary>
        ///  打手相关信息
        /// </summary>
        public UserBase tMTInfo { get; set; } = null;

        /// <summary>
        ///  客户相关信息
        /// </summary>
        public UserBase tCTInfo { get; set; } = null;

        /// <summary>
        ///  技能详细信息
        /// </summary>
        public AccompanyMasterSkillDetail tSkillInfo { get; set; } = null;

        /// <summary>
        ///  订单基础信息
        /// </summary>
        public ACOrderBase tOrderBase { get; set; } = null;

        /// <summary>
        ///  投诉信息
        /// </summary>
        public ACComplainInfo tComplainInfo { get; set; } = null;

        /// <summary>
        ///  提示语
        /// </summary>
        private string _sToast = "";

        public string sToast
        {
            get { return _sToast;}
            set { _sToast = value;}
        }

        /// <summary>
        ///  支付成功弹框提示语
        /// </summary>
        private string _sJumpMsg = "";

        public string sJumpMsg
        {
            get { return _sJumpMsg;}
            set { _sJumpMsg = value;}
        }

        /// <summary>
        ///  签到渠道
        /// </summary>
        private string _sSignChannel = "";

        public string sSignChannel
        {
            get { return _sSignChannel;}
            set { _sSignChannel = value;}
        }

        /// <summary>
        ///  签到渠道名称
        /// </summary>
        private string _sSignChannelName = "";

        public string sSignChannelName
        {
            get { return _sSignChannelName;}
            set { _sSignChannelName = value;}
        }

        /// <summary>
        ///  支付完成后能做的操作
        /// </summary>
        public List<int> vNext { get; set; } = null;

        /// <summary>
        ///  所有的订单文案都放到这里
        /// </summary>
        public ACOrderDes tDes { get; set; } = null;

        /// <summary>
        /// Five nested structs fill tags 0 to 4 ahead of the scalar fields, and each of them is
        /// encoded by its own WriteTo.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tMTInfo, 0);
            _os.Write(this.tCTInfo, 1);
            _os.Write(this.tSkillInfo, 2);
            _os.Write(this.tOrderBase, 3);
            _os.Write(this.tComplainInfo, 4);
            _os.Write(this.sToast, 5);
            _os.Write(this.sJumpMsg, 6);
            _os.Write(this.sSignChannel, 7);
            _os.Write(this.sSignChannelName, 8);
            _os.Write(this.vNext, 9);
            _os.Write(this.tDes, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // tMTInfo and tCTInfo share the type UserBase and are told apart only by tags 0 and 1,
            // so swapping those tags would swap the two users without any error.
            this.tMTInfo = (UserBase) _is.Read(this.tMTInfo, 0, false);
            this.tCTInfo = (UserBase) _is.Read(this.tCTInfo, 1, false);
            this.tSkillInfo = (AccompanyMasterSkillDetail) _is.Read(this.tSkillInfo, 2, false);
            this.tOrderBase = (ACOrderBase) _is.Read(this.tOrderBase, 3, false);
            this.tComplainInfo = (ACComplainInfo) _is.Read(this.tComplainInfo, 4, false);
            this.sToast = _is.Read(this.sToast, 5, false);
            this.sJumpMsg = _is.Read(this.sJumpMsg, 6, false);
            this.sSignChannel = _is.Read(this.sSignChannel, 7, false);
            this.sSignChannelName = _is.Read(this.sSignChannelName, 8, false);
            // The integer list at tag 9 is cast back to List<int>; a list with another element
            // type would make the cast throw.
            this.vNext = (List<int>) _is.Read(this.vNext, 9, false);
            this.tDes = (ACOrderDes) _is.Read(this.tDes, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Displays the nested structs first and the strings, list and description after them,
            // matching the write order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tMTInfo, "tMTInfo");
            _ds.Display(this.tCTInfo, "tCTInfo");
            _ds.Display(this.tSkillInfo, "tSkillInfo");
            _ds.Display(this.tOrderBase, "tOrderBase");
            _ds.Display(this.tComplainInfo, "tComplainInfo");
            _ds.Display(this.sToast, "sToast");
            _ds.Display(this.sJumpMsg, "sJumpMsg");
            _ds.Display(this.sSignChannel, "sSignChannel");
            _ds.Display(this.sSignChannelName, "sSignChannelName");
            _ds.Display(this.vNext, "vNext");
            _ds.Display(this.tDes, "tDes");
        }
    }
    /// <summary>
    /// Request carrying a UserId at tag 0, an identifier string at tag 1 and an integer type at tag
    /// 2; this code gives no meaning to the values of iType.
    /// </summary>
    public sealed class ACPayOrderReq : JceStruct
    {
        public ACPayOrderReq()
        {
        }

        public UserId tId { get; set; } = null;

        /// <summary>
        /// The identifier starts empty and the type at zero, so a fresh request written without
        /// assignments sends those values.
        /// </summary>
        private string _sId = "";
        private int _iType = default;

        public string sId
        {
            get { return _sId;}
            set { _sId = value;}
        }

        public int iType
        {
            get { return _iType;}
            set { _iType = value;}
        }

        /// <summary>
        /// Writes the three fields in ascending tag order, with the nested user struct first.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sId, 1);
            _os.Write(this.iType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The user struct is cast back to UserId, and the two scalars keep their current
            // values when their tags are absent.
            this.tId = (UserId) _is.Read(this.tId, 0, false);
            this.sId = _is.Read(this.sId, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Formats the user struct under tId and then both scalars, in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.sId, "sId");
            _ds.Display(this.iType, "iType");
        }
    }
    /// <summary>
    /// Same layout as ACCTAffirmFinishRsp: a single ACCommRsp at tag 0.
    /// </summary>
    public sealed class ACPayOrderRsp : JceStruct
    {
        public ACPayOrderRsp()
        {
        }

        public ACCommRsp tRet { get; set; } = null;

        public override void WriteTo(JceOutputStream _os)
        {
            // The response body is only this nested struct, so everything the reply carries lives
            // inside it.
            _os.Write(this.tRet, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Cast back to ACCommRsp; if tag 0 is absent, what the property holds afterwards is
            // whatever the stream returned for the read.
            this.tRet = (ACCommRsp) _is.Read(this.tRet, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Shows the nested result under the label tRet at the given level.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tRet, "tRet");
        }
    }
}

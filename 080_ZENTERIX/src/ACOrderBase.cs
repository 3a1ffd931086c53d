/*
 * Models one order record as a JCE struct of 27 fields: identity and timing, price, count and
 * cost, status and its reason, both parties' uids, payment and refund ids, source info, status
 * history, discount and coupon details, and payment and refund states. WriteTo emits them under
 * tags 0 to 28 with 21 and 24 skipped, ReadFrom reads each tag back as optional, and Display
 * prints them in the same order. Nested structs and the vHistory list are serialized through their
 * own JCE encoding. The class only holds data and performs no validation or derivation between
 * fields.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// Sealed, so no subclass can add tags; every field of the record is serialized by the three
/// overrides below.
/// </summary>
public sealed class ACOrderBase : JceStruct
{
    /// <summary>
    /// The time values here (lCreateTime, iServiceTime, lFinishTime) are longs written as 64-bit
    /// integers. This class fixes no unit or epoch for them.
    /// </summary>
    private long _lCreateTime;

    private int _iPrice;

    private int _iNum;

    /// <summary>
    /// Despite the i prefix, this backing field is a long, so iCost can hold amounts beyond the int
    /// range of iPrice and iNum; it is not computed from them here.
    /// </summary>
    private long _iCost;

    /// <summary>
    /// iStatus, iPayStatus and iRefundStatus are independent ints. No code here keeps them
    /// consistent with each other or with iCurStatusReason.
    /// </summary>
    private int _iStatus;

    private long _iServiceTime;

    private int _iCurStatusReason;

    /// <summary>
    /// No lower bound is enforced on the remaining duration, so a negative value is serialized
    /// exactly as given.
    /// </summary>
    private long _lRemain;

    /// <summary>
    /// lMasterUid and lCustomerUid are both 64-bit uids, and nothing stops them from holding the
    /// same value.
    /// </summary>
    private long _lMasterUid;

    private long _lCustomerUid;

    private int _iSkillId;

    private long _lFinishTime;

    /// <summary>
    /// iSrcType travels with the sSrcExt string at tag 17, and this class never parses that string.
    /// </summary>
    private int _iSrcType;

    private long _lCid;

    /// <summary>
    /// Values beyond the two listed for iDisType are accepted and written unchanged.
    /// </summary>
    private int _iDisType;

    private int _iPayStatus;

    private int _iRefundStatus;

    /// <summary>
    /// 订单id
    /// </summary>
    public string sId { get; set; } = "";

    /// <summary>
    /// 下单时间
    /// </summary>
    public long lCreateTime
    {
        get
        {
            return _lCreateTime;
        }
        set
        {
            _lCreateTime = value;
        }
    }

    /// <summary>
    /// 30分钟未接单状态
    /// </summary>
    public ACStatusExtList tSatusExtList { get; set; } = null;

    /// <summary>
    /// 单价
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

    /// <summary>
    /// 数量
    /// </summary>
    public int iNum
    {
        get
        {
            return _iNum;
        }
        set
        {
            _iNum = value;
        }
    }

    /// <summary>
    /// 金额
    /// </summary>
    public long iCost
    {
        get
        {
            return _iCost;
        }
        set
        {
            _iCost = value;
        }
    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public int iStatus
    {
        get
        {
            return _iStatus;
        }
        set
        {
            _iStatus = value;
        }
    }

    /// <summary>
    /// 下单服务时间
    /// </summary>
    public long iServiceTime
    {
        get
        {
            return _iServiceTime;
        }
        set
        {
            _iServiceTime = value;
        }
    }

    /// <summary>
    /// 订单状态原因
    /// </summary>
    public int iCurStatusReason
    {
        get
        {
            return _iCurStatusReason;
        }
        set
        {
            _iCurStatusReason = value;
        }
    }

    /// <summary>
    /// 订单剩余服务时长
    /// </summary>
    public long lRemain
    {
        get
        {
            return _lRemain;
        }
        set
        {
            _lRemain = value;
        }
    }

    /// <summary>
    /// 陪玩师UID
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
    /// 下单人UID
    /// </summary>
    public long lCustomerUid
    {
        get
        {
            return _lCustomerUid;
        }
        set
        {
            _lCustomerUid = value;
        }
    }

    /// <summary>
    /// 支付订单ID
    /// </summary>
    public string sPayId { get; set; } = "";

    /// <summary>
    /// 技能ID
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

    /// <summary>
    /// 退款订单ID
    /// </summary>
    public string sRefundId { get; set; } = "";

    /// <summary>
    /// 订单详情未提交验收的订单完成时间
    /// </summary>
    public long lFinishTime
    {
        get
        {
            return _lFinishTime;
        }
        set
        {
            _lFinishTime = value;
        }
    }

    /// <summary>
    /// 来源类型
    /// </summary>
    public int iSrcType
    {
        get
        {
            return _iSrcType;
        }
        set
        {
            _iSrcType = value;
        }
    }

    /// <summary>
    /// 来源信息json
    /// </summary>
    public string sSrcExt { get; set; } = "";

    /// <summary>
    /// 解约订单主id
    /// </summary>
    public long lCid
    {
        get
        {
            return _lCid;
        }
        set
        {
            _lCid = value;
        }
    }

    /// <summary>
    /// 金额变动，订单服务流程变动记录(带文案)
    /// </summary>
    public string sHistory { get; set; } = "";

    /// <summary>
    /// 系统文案，退款理由等
    /// </summary>
    public string sExt { get; set; } = "";

    /// <summary>
    /// 状态流程
    /// </summary>
    public List<ACStatusExt> vHistory { get; set; }

    /// <summary>
    /// 折扣价格
    /// </summary>
    public ACDiscountsPriceInfo tDisc { get; set; } = null;

    /// <summary>
    /// 折扣类型：0:虚拟币支付 1:人民币支付
    /// </summary>
    public int iDisType
    {
        get
        {
            return _iDisType;
        }
        set
        {
            _iDisType = value;
        }
    }

    /// <summary>
    /// 优惠券信息
    /// </summary>
    public ACCouponInfo tCP { get; set; } = null;

    /// <summary>
    /// 支付状态
    /// </summary>
    public int iPayStatus
    {
        get
        {
            return _iPayStatus;
        }
        set
        {
            _iPayStatus = value;
        }
    }

    /// <summary>
    /// 退款进度症状
    /// </summary>
    public int iRefundStatus
    {
        get
        {
            return _iRefundStatus;
        }
        set
        {
            _iRefundStatus = value;
        }
    }

    /// <summary>
    /// Strings go through the three-argument Write overload with true, while numbers, nested
    /// structs and the vHistory list use the two-argument form. Tag numbers rather than call order
    /// identify each value, so renumbering one changes how peers decode it.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sId, 0, true);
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
        _os.Write(this.sPayId, 12, true);
        _os.Write(this.iSkillId, 13);
        _os.Write(this.sRefundId, 14, true);
        _os.Write(this.lFinishTime, 15);
        _os.Write(this.iSrcType, 16);
        _os.Write(this.sSrcExt, 17, true);
        _os.Write(this.lCid, 18);
        _os.Write(this.sHistory, 19, true);
        _os.Write(this.sExt, 20, true);
        _os.Write(this.vHistory, 22);
        _os.Write(this.tDisc, 23);
        _os.Write(this.iDisType, 25);
        _os.Write(this.tCP, 26);
        _os.Write(this.iPayStatus, 27);
        _os.Write(this.iRefundStatus, 28);
    }

    /// <summary>
    /// Each Read passes the current value as the fallback and false for required, so an absent tag
    /// leaves that property untouched. For example, a stream holding only tags 0 and 6 on a new
    /// instance sets sId and iStatus, leaves iPrice and iCost at 0, and leaves tDisc, tCP and
    /// tSatusExtList null.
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
        // vHistory has no initializer, so it is null on a new instance and after a read that lacks
        // tag 22.
        this.vHistory = (List<ACStatusExt>) _is.Read(this.vHistory, 22, false);
        this.tDisc = (ACDiscountsPriceInfo) _is.Read(this.tDisc, 23, false);
        this.iDisType = _is.Read(this.iDisType, 25, false);
        this.tCP = (ACCouponInfo) _is.Read(this.tCP, 26, false);
        this.iPayStatus = _is.Read(this.iPayStatus, 27, false);
        this.iRefundStatus = _is.Read(this.iRefundStatus, 28, false);
    }

    /// <summary>
    /// Lists the fields in tag order through JceDisplayer at the given indentation level, so the
    /// printout mirrors the wire layout for debugging.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.sId, "sId");
        _d.Display(this.lCreateTime, "lCreateTime");
        _d.Display(this.tSatusExtList, "tSatusExtList");
        _d.Display(this.iPrice, "iPrice");
        _d.Display(this.iNum, "iNum");
        _d.Display(this.iCost, "iCost");
        _d.Display(this.iStatus, "iStatus");
        _d.Display(this.iServiceTime, "iServiceTime");
        _d.Display(this.iCurStatusReason, "iCurStatusReason");
        _d.Display(this.lRemain, "lRemain");
        _d.Display(this.lMasterUid, "lMasterUid");
        _d.Display(this.lCustomerUid, "lCustomerUid");
        _d.Display(this.sPayId, "sPayId");
        _d.Display(this.iSkillId, "iSkillId");
        _d.Display(this.sRefundId, "sRefundId");
        _d.Display(this.lFinishTime, "lFinishTime");
        _d.Display(this.iSrcType, "iSrcType");
        _d.Display(this.sSrcExt, "sSrcExt");
        _d.Display(this.lCid, "lCid");
        _d.Display(this.sHistory, "sHistory");
        _d.Display(this.sExt, "sExt");
        _d.Display(this.vHistory, "vHistory");
        _d.Display(this.tDisc, "tDisc");
        _d.Display(this.iDisType, "iDisType");
        _d.Display(this.tCP, "tCP");
        _d.Display(this.iPayStatus, "iPayStatus");
        _d.Display(this.iRefundStatus, "iRefundStatus");
    }
}

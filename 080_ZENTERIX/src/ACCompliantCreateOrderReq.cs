/*
 * Models an order-creation request as a JCE struct with seventeen fields on tags 0 to 16: the
 * caller's UserId, ids, counts, time, payment and source codes, prices and cost, and nested
 * discount, coupon, rebate and service structs. WriteTo and ReadFrom walk the tags in the same
 * ascending order, and Display prints each field under its property name. Numeric fields default
 * to 0 and the string to empty, except iAutoPay, which starts at 1; the five nested struct
 * properties start null until set or read.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class ACCompliantCreateOrderReq : JceStruct
{
    public ACCompliantCreateOrderReq()
    {
    }

    private long _lMTUid;
    private int _iNum;
    private int _iSkillId;
    private int _iServiceTime;
    private int _iPayType;
    private int _iSrcType;
    private long _lPid;
    private int _iPrice;
    private long _lCost;
    private int _iDisType;
    /// <summary>
    /// iAutoPay starts at 1, not 0, so a new request that never sets it writes 1 at tag 13, and
    /// reading a stream with no tag 13 into a new instance keeps 1.
    /// </summary>
    private int _iAutoPay = 1;
    private string _sSrcExtV2 = "";

    /// <summary>
    /// tId starts null and goes out at tag 0 through the JceStruct overload.
    /// </summary>
    public UserId tId { get; set; }

    public long lMTUid {
        get => _lMTUid;
        set => this._lMTUid = value;
    }

    public int iNum {
        get => _iNum;
        set => this._iNum = value;
    }

    public int iSkillId {
        get => _iSkillId;
        set => this._iSkillId = value;
    }

    public int iServiceTime {
        get => _iServiceTime;
        set => this._iServiceTime = value;
    }

    public int iPayType {
        get => _iPayType;
        set => this._iPayType = value;
    }

    public int iSrcType {
        get => _iSrcType;
        set => this._iSrcType = value;
    }

    public long lPid {
        get => _lPid;
        set => this._lPid = value;
    }

    public int iPrice {
        get => _iPrice;
        set => this._iPrice = value;
    }

    public ACDiscountsPriceInfo tDisc { get; set; }

    public long lCost {
        get => _lCost;
        set => this._lCost = value;
    }

    public ACCouponInfo tCP { get; set; }

    public int iDisType {
        get => _iDisType;
        set => this._iDisType = value;
    }

    public int iAutoPay {
        get => _iAutoPay;
        set => this._iAutoPay = value;
    }

    public string sSrcExtV2 {
        get => _sSrcExtV2;
        set => this._sSrcExtV2 = value;
    }

    public ACGameCoinRebateInfo tRebate { get; set; }

    public ACOrderServiceInfo tService { get; set; }


    /// <summary>
    /// The (JceStruct) casts choose the struct overload of Write for the nested fields; each tag
    /// must match the one ReadFrom reads for the same field.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write((JceStruct)tId, 0);
        _os.Write(lMTUid, 1);
        _os.Write(iNum, 2);
        _os.Write(iSkillId, 3);
        _os.Write(iServiceTime, 4);
        _os.Write(iPayType, 5);
        _os.Write(iSrcType, 6);
        _os.Write(lPid, 7);
        _os.Write(iPrice, 8);
        _os.Write((JceStruct)tDisc, 9);
        _os.Write(lCost, 10);
        _os.Write((JceStruct)tCP, 11);
        _os.Write(iDisType, 12);
        _os.Write(iAutoPay, 13);
        // sSrcExtV2 is the only string in this request; its backing field starts as an empty
        // string rather than null.
        _os.Write(sSrcExtV2, 14, true);
        _os.Write((JceStruct)tRebate, 15);
        _os.Write((JceStruct)tService, 16);
    }

    /// <summary>
    /// The stream is read forward in tag order, so a new field should take a tag above 16 and be
    /// added at the end of both WriteTo and ReadFrom.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.lMTUid = _is.Read(this.lMTUid, 1, false);
        this.iNum = _is.Read(this.iNum, 2, false);
        this.iSkillId = _is.Read(this.iSkillId, 3, false);
        this.iServiceTime = _is.Read(this.iServiceTime, 4, false);
        this.iPayType = _is.Read(this.iPayType, 5, false);
        this.iSrcType = _is.Read(this.iSrcType, 6, false);
        this.lPid = _is.Read(this.lPid, 7, false);
        this.iPrice = _is.Read(this.iPrice, 8, false);
        // Nested structs come back as the base type and are cast to their concrete classes; the
        // same pattern holds for tCP, tRebate and tService.
        this.tDisc = (ACDiscountsPriceInfo)_is.Read(this.tDisc, 9, false);
        this.lCost = _is.Read(this.lCost, 10, false);
        this.tCP = (ACCouponInfo)_is.Read(this.tCP, 11, false);
        this.iDisType = _is.Read(this.iDisType, 12, false);
        // Passing the current iAutoPay as the default is what keeps its 1 when tag 13 is absent.
        this.iAutoPay = _is.Read(this.iAutoPay, 13, false);
        this.sSrcExtV2 = _is.Read(this.sSrcExtV2, 14, false);
        this.tRebate = (ACGameCoinRebateInfo)_is.Read(this.tRebate, 15, false);
        this.tService = (ACOrderServiceInfo)_is.Read(this.tService, 16, false);
    }

    /// <summary>
    /// Display lists the fields in the same order as the tags, so its output follows the wire
    /// layout.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.lMTUid, "lMTUid");
        _ds.Display(this.iNum, "iNum");
        _ds.Display(this.iSkillId, "iSkillId");
        _ds.Display(this.iServiceTime, "iServiceTime");
        _ds.Display(this.iPayType, "iPayType");
        _ds.Display(this.iSrcType, "iSrcType");
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.iPrice, "iPrice");
        _ds.Display(this.tDisc, "tDisc");
        _ds.Display(this.lCost, "lCost");
        _ds.Display(this.tCP, "tCP");
        _ds.Display(this.iDisType, "iDisType");
        _ds.Display(this.iAutoPay, "iAutoPay");
        _ds.Display(this.sSrcExtV2, "sSrcExtV2");
        _ds.Display(this.tRebate, "tRebate");
        _ds.Display(this.tService, "tService");
    }
}

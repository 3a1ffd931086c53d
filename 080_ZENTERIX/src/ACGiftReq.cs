/*
 * Describes a tip payment: payer UserId, amount, score type, scene key, receiving uid, order id,
 * payment source and currency id, written under tags 0 to 7 in that order. ReadFrom mirrors the
 * same tags, and Display lists every field for debugging.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// ga打赏接口
/// </summary>
public sealed class ACGiftReq : JceStruct
{
    /// <summary>
    /// Backing field for iScoreType, written at tag 2.
    /// </summary>
    private int _iScoreType;

    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 打赏金额
    /// </summary>
    public int iAmount;

    /// <summary>
    /// 打赏分值类型
    /// </summary>
    public int iScoreType
    {
        get
        {
            return _iScoreType;
        }
        set
        {
            _iScoreType = value;
        }
    }

    /// <summary>
    /// 打赏场景
    /// </summary>
    public string sSceneKey { get; set; } = "";

    /// <summary>
    /// 打赏对象Uid
    /// </summary>
    public long lMasterUid;

    /// <summary>
    /// 订单ID
    /// </summary>
    public string sOrderId { get; set; } = "";

    /// <summary>
    /// 付费来源
    /// </summary>
    public string sSrc { get; set; } = "";

    /// <summary>
    /// 货币ID
    /// </summary>
    public int iCurrencyId;

    /// <summary>
    /// iAmount, lMasterUid and iCurrencyId are public fields while the rest are properties, but all
    /// are written alike. The string properties start as "" and so are not null unless a caller
    /// assigns null.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.iAmount, 1);
        _os.Write(this.iScoreType, 2);
        _os.Write(this.sSceneKey, 3);
        _os.Write(this.lMasterUid, 4);
        _os.Write(this.sOrderId, 5);
        _os.Write(this.sSrc, 6);
        _os.Write(this.iCurrencyId, 7);
    }

    /// <summary>
    /// The three strings are read with ReadString and a tag only. The other fields pass their
    /// current value as the fallback for a missing tag.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId) _is.Read(this.tId, 0, false);
        this.iAmount = _is.Read(this.iAmount, 1, false);
        this.iScoreType = _is.Read(this.iScoreType, 2, false);
        this.sSceneKey = _is.ReadString(3, false);
        this.lMasterUid = _is.Read(this.lMasterUid, 4, false);
        this.sOrderId = _is.ReadString(5, false);
        this.sSrc = _is.ReadString(6, false);
        this.iCurrencyId = _is.Read(this.iCurrencyId, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tId, "tId");
        _d.Display(this.iAmount, "iAmount");
        _d.Display(this.iScoreType, "iScoreType");
        _d.Display(this.sSceneKey, "sSceneKey");
        _d.Display(this.lMasterUid, "lMasterUid");
        _d.Display(this.sOrderId, "sOrderId");
        _d.Display(this.sSrc, "sSrc");
        _d.Display(this.iCurrencyId, "iCurrencyId");
    }
}

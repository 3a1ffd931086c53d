/*
 * Records one gift draw row: sender, presenter, time, the item sent and its count, the prize type
 * and amount, an item list, both nicknames, a payment id and chip info, under Jce tags 0 to 11.
 * WriteTo writes the primitive fields, a List<GiftItemInfo> at tag 7 and a nested GiftChipInfo at
 * tag 11. ReadFrom reads the same tags back, casting the list and the struct to their types.
 * Display prints all twelve fields by name in tag order.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX;


/// <summary>
/// 幸运礼物抽奖记录 这个类是一行，没有抽奖的结果
/// </summary>
public sealed class PrizeRecord : Wup.Jce.JceStruct {
    private long _lUid;

    /// <summary>
    /// 赠送者id
    /// </summary>
    public long lUid {
        get {
            return _lUid;
        }

        set {
            _lUid = value;
        }
    }

    private long _lPid;

    /// <summary>
    /// 主播id
    /// </summary>
    public long lPid {
        get {
            return _lPid;
        }

        set {
            _lPid = value;
        }
    }

    /// <summary>
    /// A 32-bit int, so it holds values up to 2147483647. WriteTo and ReadFrom keep it as an int at
    /// tag 2.
    /// </summary>
    private int _iTimeStamp;

    /// <summary>
    /// 时间戳
    /// </summary>
    public int iTimeStamp {
        get {
            return _iTimeStamp;
        }

        set {
            _iTimeStamp = value;
        }
    }

    private int _iSendItemType;

    /// <summary>
    /// 赠送物品的类型
    /// </summary>
    public int iSendItemType {
        get {
            return _iSendItemType;
        }

        set {
            _iSendItemType = value;
        }
    }

    private int _iSendItemCount;

    /// <summary>
    /// 赠送礼物的数量
    /// </summary>
    public int iSendItemCount {
        get {
            return _iSendItemCount;
        }

        set {
            _iSendItemCount = value;
        }
    }

    /// <summary>
    /// Written at tag 5 as a plain int. Nothing in this class checks it against the listed codes,
    /// so other values pass through unchanged.
    /// </summary>
    private int _iGiftBoxType;
    /// 获得的类型（0：虹钻，1：金币，2：银币，3：实物）
    public int iGiftBoxType {
        get {
            return _iGiftBoxType;
        }

        set {
            _iGiftBoxType = value;
        }
    }

    /// <summary>
    /// Holds the amount for the type in iGiftBoxType. The two travel at adjacent tags 5 and 6.
    /// </summary>
    private int _iGiftBoxCount;
    /// 抽中该类型实际中奖额值
    public int iGiftBoxCount {
        get {
            return _iGiftBoxCount;
        }

        set {
            _iGiftBoxCount = value;
        }
    }
    /// 实物列表（可能是此次抽中了多个虚拟实物）
    public List<GiftItemInfo> vRecvItem {
        get;
        set;
    }

    private string _sSendName = "";
    /// 赠送者的昵称
    public string sSendName {
        get {
            return _sSendName;
        }

        set {
            _sSendName = value;
        }
    }

    private string _sRecvName = "";
    /// 接受者的昵称
    public string sRecvName {
        get {
            return _sRecvName;
        }

        set {
            _sRecvName = value;
        }
    }

    /// <summary>
    /// Plain string at tag 10, empty by default like the two nickname fields.
    /// </summary>
    private string _sPayId = "";

    public string sPayId {
        get {
            return _sPayId;
        }

        set {
            _sPayId = value;
        }
    }

    /// <summary>
    /// Nested struct at tag 11, the last tag. It is null on a new instance until assigned or read.
    /// </summary>
    public GiftChipInfo tChipInfo {
        get;
        set;
    }

    public PrizeRecord() {
    }

    /// <summary>
    /// Tags run from 0 to 11 without gaps, and ReadFrom reads them in the same order.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os) {
        _os.Write(this._lUid, 0);
        _os.Write(this._lPid, 1);
        _os.Write(this._iTimeStamp, 2);
        _os.Write(this._iSendItemType, 3);
        _os.Write(this._iSendItemCount, 4);
        _os.Write(this._iGiftBoxType, 5);
        _os.Write(this._iGiftBoxCount, 6);
        _os.Write(this.vRecvItem, 7);
        _os.Write(this._sSendName, 8, false);
        _os.Write(this._sRecvName, 9, false);
        _os.Write(this._sPayId, 10, false);
        _os.Write(this.tChipInfo, 11);
    }

    /// <summary>
    /// All twelve reads are optional, so a record missing some tags keeps its current values for
    /// those fields.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is) {
        this._lUid = _is.Read(this._lUid, 0, false);
        this._lPid = _is.Read(this._lPid, 1, false);
        this._iTimeStamp = _is.Read(this._iTimeStamp, 2, false);
        this._iSendItemType = _is.Read(this._iSendItemType, 3, false);
        this._iSendItemCount = _is.Read(this._iSendItemCount, 4, false);
        this._iGiftBoxType = _is.Read(this._iGiftBoxType, 5, false);
        this._iGiftBoxCount = _is.Read(this._iGiftBoxCount, 6, false);
        // The list is passed as the fallback and the result is cast to List<GiftItemInfo>.
        // vRecvItem has no initial value, so it is null on a new instance until assigned or read.
        this.vRecvItem = (System.Collections.Generic.List<GiftItemInfo>)_is.Read(this.vRecvItem, 7, false);
        this._sSendName = _is.Read(this._sSendName, 8, false);
        this._sRecvName = _is.Read(this._sRecvName, 9, false);
        this._sPayId = _is.Read(this._sPayId, 10, false);
        this.tChipInfo = (GiftChipInfo)_is.Read(this.tChipInfo, 11, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(this._lUid, "lUid");
        _ds.Display(this._lPid, "lPid");
        _ds.Display(this._iTimeStamp, "iTimeStamp");
        _ds.Display(this._iSendItemType, "iSendItemType");
        _ds.Display(this._iSendItemCount, "iSendItemCount");
        _ds.Display(this._iGiftBoxType, "iGiftBoxType");
        _ds.Display(this._iGiftBoxCount, "iGiftBoxCount");
        _ds.Display(this.vRecvItem, "vRecvItem");
        _ds.Display(this._sSendName, "sSendName");
        _ds.Display(this._sRecvName, "sRecvName");
        _ds.Display(this._sPayId, "sPayId");
        _ds.Display(this.tChipInfo, "tChipInfo");
    }
}

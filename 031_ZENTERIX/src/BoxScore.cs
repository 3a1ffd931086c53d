/*
 * Holds one timed score box as a flat record: the running score, a countdown, details of the last
 * burst, channel ids, score limits and reward settings. The record travels as a Jce struct.
 * WriteTo sends every value under tags 0 through 29 in declaration order, and ReadFrom reads the
 * same tags back into the same properties. Display prints each value by name for logs. The three
 * methods share no state beyond the properties, so a new value needs one fresh tag used the same
 * way in all three, or peers decode it into the wrong slot.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
/// <summary>
/// Every backing field starts at 0, 0L or an empty string, so a new instance already has usable
/// values. The three auto-properties (vActiveHour, mNobleLevel, tBigRecord) have no initializer and
/// stay null until a caller or ReadFrom assigns them.
/// </summary>
public sealed class BoxScore : JceStruct
{
    /// <summary>
    /// 当前总定时积分
    /// </summary>
    private long _lScore = 0L;
    /// <summary>
    /// 离下一次爆卡剩余秒数
    /// </summary>
    private int _iNextTime = 0;
    /// <summary>
    /// 上一次爆卡用户ID
    /// </summary>
    private long _lUid = 0L;
    /// <summary>
    /// 上一次爆卡积分
    /// </summary>
    private long _lLastScore = 0L;
    /// <summary>
    /// 上一次爆卡距离当前时间（秒）
    /// </summary>
    private int _iLastTime = 0;
    /// <summary>
    /// 上一次爆卡用户昵称
    /// </summary>
    private string _sNickName = "";
    /// <summary>
    /// 上一次爆卡用户头像
    /// </summary>
    private string _sAvatar = "";
    /// <summary>
    /// Backing field for sPidNickName, sent under tag 7. Nothing in this class ties it to lPid at
    /// tag 10; each is written and read on its own.
    /// </summary>
    private string _sPidNickName = "";
    /// <summary>
    /// 0：正常状态 1：累积值舍入格式化状态
    /// </summary>
    private int _iStatus = 0;
    /// <summary>
    /// 超出最大数值的值，格式化场景需要
    /// </summary>
    private long _lOverScore = 0L;
    /// <summary>
    /// Backing field for lPid, sent under tag 10 between lOverScore and lTid. It starts at 0L, the
    /// value a record keeps when the tag is absent on read.
    /// </summary>
    private long _lPid = 0L;
    /// <summary>
    /// 频道ID（前端不用理会）
    /// </summary>
    private long _lTid = 0L;
    /// <summary>
    /// 子频道ID（前端不用理会）
    /// </summary>
    private long _lSid = 0L;
    /// <summary>
    /// 来源类型，0普通宝箱,1一起开宝箱
    /// </summary>
    private int _iSourceType = 0;
    /// <summary>
    /// 房间类型，0横屏1竖屏
    /// </summary>
    private int _iScreenType = 0;
    /// <summary>
    /// 非收集期间下需要展示的房间ID
    /// </summary>
    private int _iRoomId = 0;
    /// <summary>
    /// 剩余总时间
    /// </summary>
    private int _iRemainTime = 0;
    /// <summary>
    /// 剩余爆卡次数
    /// </summary>
    private int _iSuperCount = 0;
    /// <summary>
    /// 最小积分
    /// </summary>
    private long _lMinScore = 0L;
    /// <summary>
    /// 最大积分
    /// </summary>
    private long _lMaxScore = 0L;
    /// <summary>
    /// 1自动领 2手动领
    /// </summary>
    private int _iItemType = 0;
    /// <summary>
    /// 开启积分奖励的小时列表
    /// </summary>
    public List<int> vActiveHour
    {
        // This list has no initializer, so it is null until set or read from tag 21. WriteTo casts
        // it to object, which makes C# pick the object overload of Write for the whole list.
        get; set;
    }

    /// <summary>
    /// 奖励值
    /// </summary>
    private int _iItemValue = 0;
    /// <summary>
    /// 对标lScore使用
    /// </summary>
    private long _lNewScore = 0L;
    /// <summary>
    /// 对标lLastScore使用
    /// </summary>
    private long _lNewLastScore = 0L;
    /// <summary>
    /// 用户贵族等级信息列表
    /// </summary>
    public Dictionary<long, NobleLevelInfo> mNobleLevel
    {
        // Also null by default. WriteTo hands it over as a non-generic IDictionary at tag 25,
        // while ReadFrom asks for a Dictionary keyed by long, so both sides must agree on long
        // keys.
        get; set;
    }

    /// <summary>
    /// Backing field for sStatusMsg at tag 26. It starts empty rather than null, which keeps it
    /// non-null before any read.
    /// </summary>
    private string _sStatusMsg = "";
    /// <summary>
    /// 礼物名称
    /// </summary>
    private string _sGiftName = "";
    /// <summary>
    /// 0点的时间戳
    /// </summary>
    private int _iNextTimestamp = 0;
    /// <summary>
    /// Like every plain property here, this one stores whatever it is given. Nothing in the class
    /// keeps lScore between lMinScore and lMaxScore, and no setter in the class compares it with
    /// lOverScore.
    /// </summary>
    public long lScore
    {
        get
        {
            return _lScore;
        }
        set
        {
            _lScore = value;
        }
    }

    /// <summary>
    /// The setter does no clamping, so a negative countdown is stored and sent unchanged.
    /// </summary>
    public int iNextTime
    {
        get
        {
            return _iNextTime;
        }
        set
        {
            _iNextTime = value;
        }
    }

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

    public long lLastScore
    {
        get
        {
            return _lLastScore;
        }
        set
        {
            _lLastScore = value;
        }
    }

    public int iLastTime
    {
        get
        {
            return _iLastTime;
        }
        set
        {
            _iLastTime = value;
        }
    }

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

    public string sPidNickName
    {
        get
        {
            return _sPidNickName;
        }
        set
        {
            _sPidNickName = value;
        }
    }

    /// <summary>
    /// Only 0 and 1 are described for this field, but any int is accepted, and no code in this
    /// class branches on it.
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

    public long lOverScore
    {
        get
        {
            return _lOverScore;
        }
        set
        {
            _lOverScore = value;
        }
    }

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

    public long lTid
    {
        get
        {
            return _lTid;
        }
        set
        {
            _lTid = value;
        }
    }

    public long lSid
    {
        get
        {
            return _lSid;
        }
        set
        {
            _lSid = value;
        }
    }

    /// <summary>
    /// Any int passes through, including values other than the documented 0 and 1.
    /// </summary>
    public int iSourceType
    {
        get
        {
            return _iSourceType;
        }
        set
        {
            _iSourceType = value;
        }
    }

    public int iScreenType
    {
        get
        {
            return _iScreenType;
        }
        set
        {
            _iScreenType = value;
        }
    }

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

    public int iRemainTime
    {
        get
        {
            return _iRemainTime;
        }
        set
        {
            _iRemainTime = value;
        }
    }

    /// <summary>
    /// The setter has no lower bound, so the class itself does not stop a negative remaining count.
    /// </summary>
    public int iSuperCount
    {
        get
        {
            return _iSuperCount;
        }
        set
        {
            _iSuperCount = value;
        }
    }

    public long lMinScore
    {
        get
        {
            return _lMinScore;
        }
        set
        {
            _lMinScore = value;
        }
    }

    /// <summary>
    /// The setter does no ordering check, so lMaxScore may be set below lMinScore.
    /// </summary>
    public long lMaxScore
    {
        get
        {
            return _lMaxScore;
        }
        set
        {
            _lMaxScore = value;
        }
    }

    public int iItemType
    {
        get
        {
            return _iItemType;
        }
        set
        {
            _iItemType = value;
        }
    }
    public int iItemValue
    {
        get
        {
            return _iItemValue;
        }
        set
        {
            _iItemValue = value;
        }
    }

    /// <summary>
    /// ++++++++++++++++++++++++++++++++++++++++
    ///  以下都为了兼容整数版本
    ///   有效积分，为lScore的2位小数
    /// </summary>
    public long lNewScore
    {
        get
        {
            return _lNewScore;
        }
        set
        {
            _lNewScore = value;
        }
    }

    /// <summary>
    /// 上一次爆卡积分，为lLastScore的2位小数
    /// </summary>
    public long lNewLastScore
    {
        get
        {
            return _lNewLastScore;
        }
        set
        {
            _lNewLastScore = value;
        }
    }

    /// <summary>
    /// 展示状态的展示文案
    /// </summary>
    public string sStatusMsg
    {
        get
        {
            return _sStatusMsg;
        }
        set
        {
            _sStatusMsg = value;
        }
    }

    /// <summary>
    /// 礼物名称
    /// </summary>
    public string sGiftName
    {
        get
        {
            return _sGiftName;
        }
        set
        {
            _sGiftName = value;
        }
    }

    /// <summary>
    /// 0点的时间戳
    /// </summary>
    public int iNextTimestamp
    {
        get
        {
            return _iNextTimestamp;
        }
        set
        {
            _iNextTimestamp = value;
        }
    }

    /// <summary>
    /// Nested struct at tag 29, null until assigned or read. It serializes through its own WriteTo
    /// and ReadFrom.
    /// </summary>
    public BigRecord tBigRecord
    {
        get; set;
    }

    /// <summary>
    /// The tag numbers in these calls are the wire contract. Each must equal the tag ReadFrom uses
    /// for the same property, and the one the peer expects. Renumbering a tag, or reusing a number
    /// for a different type, breaks decoding on the other side.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lScore, 0);
        _os.Write(iNextTime, 1);
        _os.Write(lUid, 2);
        _os.Write(lLastScore, 3);
        _os.Write(iLastTime, 4);
        _os.Write(sNickName, 5, false);
        _os.Write(sAvatar, 6, false);
        _os.Write(sPidNickName, 7, false);
        _os.Write(iStatus, 8);
        _os.Write(lOverScore, 9);
        _os.Write(lPid, 10);
        _os.Write(lTid, 11);
        _os.Write(lSid, 12);
        _os.Write(iSourceType, 13);
        _os.Write(iScreenType, 14);
        _os.Write(iRoomId, 15);
        _os.Write(iRemainTime, 16);
        _os.Write(iSuperCount, 17);
        _os.Write(lMinScore, 18);
        _os.Write(lMaxScore, 19);
        _os.Write(iItemType, 20);
        // The cast to object routes the list to the general-purpose Write overload.
        _os.Write((object)vActiveHour, 21);
        _os.Write(iItemValue, 22);
        _os.Write(lNewScore, 23);
        _os.Write(lNewLastScore, 24);
        // The cast is needed because the property is declared as the generic Dictionary type.
        _os.Write((System.Collections.IDictionary)mNobleLevel, 25);
        _os.Write(sStatusMsg, 26, false);
        _os.Write(sGiftName, 27, false);
        _os.Write(iNextTimestamp, 28);
        _os.Write(tBigRecord, 29);
    }

    /// <summary>
    /// Each read passes the property's current value and false for the required flag. A tag missing
    /// from the stream therefore does not fail the read, and the property keeps what it held
    /// before. On a fresh instance that means the 0 or empty defaults.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lScore = _is.Read(lScore, 0, false);
        iNextTime = _is.Read(iNextTime, 1, false);
        lUid = _is.Read(lUid, 2, false);
        lLastScore = _is.Read(lLastScore, 3, false);
        iLastTime = _is.Read(iLastTime, 4, false);
        sNickName = _is.Read(sNickName, 5, false);
        sAvatar = _is.Read(sAvatar, 6, false);
        sPidNickName = _is.Read(sPidNickName, 7, false);
        iStatus = _is.Read(iStatus, 8, false);
        lOverScore = _is.Read(lOverScore, 9, false);
        lPid = _is.Read(lPid, 10, false);
        lTid = _is.Read(lTid, 11, false);
        lSid = _is.Read(lSid, 12, false);
        iSourceType = _is.Read(iSourceType, 13, false);
        iScreenType = _is.Read(iScreenType, 14, false);
        iRoomId = _is.Read(iRoomId, 15, false);
        iRemainTime = _is.Read(iRemainTime, 16, false);
        iSuperCount = _is.Read(iSuperCount, 17, false);
        lMinScore = _is.Read(lMinScore, 18, false);
        lMaxScore = _is.Read(lMaxScore, 19, false);
        iItemType = _is.Read(iItemType, 20, false);
        // Read<T> receives the current list. Its result is cast back to List<int> before being
        // assigned.
        vActiveHour = (List<int>)_is.Read<List<int>>(vActiveHour, 21, false);
        iItemValue = _is.Read(iItemValue, 22, false);
        lNewScore = _is.Read(lNewScore, 23, false);
        lNewLastScore = _is.Read(lNewLastScore, 24, false);
        // The nested NobleLevelInfo values are read through that type's own Jce code.
        mNobleLevel = (Dictionary<long, NobleLevelInfo>)_is.Read<Dictionary<long, NobleLevelInfo>>(mNobleLevel, 25, false);
        sStatusMsg = _is.Read(sStatusMsg, 26, false);
        sGiftName = _is.Read(sGiftName, 27, false);
        iNextTimestamp = _is.Read(iNextTimestamp, 28, false);
        tBigRecord = (BigRecord)_is.Read<BigRecord>(tBigRecord, 29, false);
    }

    /// <summary>
    /// Writes each property into the builder under its own name, in tag order, for human-readable
    /// dumps. It has no effect on the wire format.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(lScore, "lScore");
        displayer.Display(iNextTime, "iNextTime");
        displayer.Display(lUid, "lUid");
        displayer.Display(lLastScore, "lLastScore");
        displayer.Display(iLastTime, "iLastTime");
        displayer.Display(sNickName, "sNickName");
        displayer.Display(sAvatar, "sAvatar");
        displayer.Display(sPidNickName, "sPidNickName");
        displayer.Display(iStatus, "iStatus");
        displayer.Display(lOverScore, "lOverScore");
        displayer.Display(lPid, "lPid");
        displayer.Display(lTid, "lTid");
        displayer.Display(lSid, "lSid");
        displayer.Display(iSourceType, "iSourceType");
        displayer.Display(iScreenType, "iScreenType");
        displayer.Display(iRoomId, "iRoomId");
        displayer.Display(iRemainTime, "iRemainTime");
        displayer.Display(iSuperCount, "iSuperCount");
        displayer.Display(lMinScore, "lMinScore");
        displayer.Display(lMaxScore, "lMaxScore");
        displayer.Display(iItemType, "iItemType");
        displayer.Display(vActiveHour, "vActiveHour");
        displayer.Display(iItemValue, "iItemValue");
        displayer.Display(lNewScore, "lNewScore");
        displayer.Display(lNewLastScore, "lNewLastScore");
        displayer.Display(mNobleLevel, "mNobleLevel");
        displayer.Display(sStatusMsg, "sStatusMsg");
        displayer.Display(sGiftName, "sGiftName");
        displayer.Display(iNextTimestamp, "iNextTimestamp");
        displayer.Display(tBigRecord, "tBigRecord");
    }
}
}

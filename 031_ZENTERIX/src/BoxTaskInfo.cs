/*
 * Describes one box task as four ints: completion state, item type, item count and reward tier.
 * They are sent under tags 0 through 3. WriteTo and ReadFrom use the same tag for each property,
 * and Display prints them by name for logs.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
/// <summary>
/// All four fields start at 0, so an untouched instance reads as state 0 with reward level 0. No
/// code here keeps iStat within 0 to 2 or iRewardLevel within 0 to 1.
/// </summary>
public sealed class BoxTaskInfo : JceStruct
{
    /// <summary>
    /// 状态: 0:未完成 1:可领取 2:已领取
    /// </summary>
    private int _iStat = 0;
    /// <summary>
    /// 道具类型
    /// </summary>
    private int _iItemType = 0;
    /// <summary>
    /// 道具数量
    /// </summary>
    private int _iItemCount = 0;
    /// <summary>
    /// 0:普通 1:高级
    /// </summary>
    private int _iRewardLevel = 0;
    public int iStat
    {
        get
        {
            return _iStat;
        }
        set
        {
            _iStat = value;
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

    /// <summary>
    /// The count is a plain int with no lower bound in this class.
    /// </summary>
    public int iItemCount
    {
        get
        {
            return _iItemCount;
        }
        set
        {
            _iItemCount = value;
        }
    }

    public int iRewardLevel
    {
        get
        {
            return _iRewardLevel;
        }
        set
        {
            _iRewardLevel = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iStat, 0);
        _os.Write(iItemType, 1);
        _os.Write(iItemCount, 2);
        _os.Write(iRewardLevel, 3);
    }

    /// <summary>
    /// Each property passes its current value as the fallback with required set to false, so absent
    /// tags keep earlier values instead of failing.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iStat = _is.Read(iStat, 0, false);
        iItemType = _is.Read(iItemType, 1, false);
        iItemCount = _is.Read(iItemCount, 2, false);
        iRewardLevel = _is.Read(iRewardLevel, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(iStat, "iStat");
        displayer.Display(iItemType, "iItemType");
        displayer.Display(iItemCount, "iItemCount");
        displayer.Display(iRewardLevel, "iRewardLevel");
    }
}
}

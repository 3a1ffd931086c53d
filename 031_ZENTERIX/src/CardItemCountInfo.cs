/*
 * Pairs an item type with a count and sends them under tags 0 and 1. Reading, writing and display
 * follow the same two-field order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed class CardItemCountInfo : JceStruct
{
    /// <summary>
    /// 卡片物品类型
    /// </summary>
    private int _iItemType = 0;
    /// <summary>
    /// 卡片物品数量
    /// </summary>
    private long _iItemCount = 0L;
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
    /// Despite its i prefix, the count is a long. It is written and read as a 64-bit value, so a
    /// peer expecting a 32-bit int at tag 1 would not match.
    /// </summary>
    public long iItemCount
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

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iItemType, 0);
        _os.Write(iItemCount, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Missing tags leave the prior values, which are 0 and 0L on a fresh instance.
        iItemType = _is.Read(iItemType, 0, false);
        iItemCount = _is.Read(iItemCount, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(iItemType, "iItemType");
        displayer.Display(iItemCount, "iItemCount");
    }
}
}

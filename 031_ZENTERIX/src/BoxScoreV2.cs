/*
 * Bundles two independent BoxScore records into one message, at tags 0 and 1. Each nested record
 * serializes itself through its own WriteTo and ReadFrom.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed class BoxScoreV2 : JceStruct
{
    /// <summary>
    /// 按分钟自动领取那条
    /// </summary>
    public BoxScore stBoxScore1
    {
        // Both slots are auto-properties, null until assigned or read. Nothing links the two
        // records or requires both to be present.
        get; set;
    }

    /// <summary>
    /// 整点1小时用于拉升自动领取人数那条
    /// </summary>
    public BoxScore stBoxScore2
    {
        get; set;
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(stBoxScore1, 0);
        _os.Write(stBoxScore2, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // With required set to false, a missing tag leaves that slot as it was, possibly still
        // null.
        stBoxScore1 = (BoxScore)_is.Read<BoxScore>(stBoxScore1, 0, false);
        stBoxScore2 = (BoxScore)_is.Read<BoxScore>(stBoxScore2, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(stBoxScore1, "stBoxScore1");
        displayer.Display(stBoxScore2, "stBoxScore2");
    }
}
}

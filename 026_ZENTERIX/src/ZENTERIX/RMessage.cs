/*
 * Wraps a message's content (RMessageBase) and its statistics (RMessageStatistics) as two nested
 * Jce structs under tags 0 and 1. They are serialized, read and displayed in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 消息实体
    ///
    public sealed class RMessage : JceStruct
    {
        ///
        /// 消息载体，包含消息基础数据
        ///
        public RMessageBase tBase { get; set; }

        ///
        /// 消息统计，存储消息的互动数、冷却数等
        ///
        public RMessageStatistics tStat { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Both parts are auto-properties with no initializer, so each is null until assigned
            // or read from a stream.
            _os.Write((JceStruct)tBase, 0);
            _os.Write((JceStruct)tStat, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tBase = (RMessageBase)_is.Read<RMessageBase>(tBase, 0, false);
            tStat = (RMessageStatistics)_is.Read<RMessageStatistics>(tStat, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tBase, "tBase");
            _ds.Display(this.tStat, "tStat");
        }
    }
}

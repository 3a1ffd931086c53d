/*
 * Wraps a single RelationCount at tag 0 as the reply to RelationCountReq.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 关注状态查询返回
    ///</summary>
    public sealed class RelationCountRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 查询结果
        /// </summary>
        public RelationCount? tCount { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tCount, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // If tag 0 is absent, tCount keeps its current value, which is null on a new response.
            // Callers should therefore check it before reading the counts.
            tCount = (RelationCount?)_is.Read(tCount, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tCount, "tCount");
        }
    }
}

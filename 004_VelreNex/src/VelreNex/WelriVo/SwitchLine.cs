/*
 * Defines the line-switch messages. SwitchLine carries a line number at tag 0, GetCurLineInfoReq
 * carries a request id at tag 0, and GetCurLineInfoRsp repeats that id at tag 0 with the current
 * line at tag 1.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    //切换线路
    internal class SwitchLine:JceStruct
    {
        /// <summary>
        /// SwitchLine is internal, so only this assembly can use it, unlike the public request and
        /// response types.
        /// </summary>
        public int iLine { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iLine = _is.Read(iLine, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLine,0);
        }
    }

    //MM.Message.GetCurLineInfoReq
    public class GetCurLineInfoReq : JceStruct
    {
        /// <summary>
        /// Despite the i prefix this is a long, matching the long iReqId in GetCurLineInfoRsp.
        /// </summary>
        public long iReqId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
        }
    }
    //MM.Message.GetCurLineInfoRsp
    public class GetCurLineInfoRsp : JceStruct
    {
        public long iReqId { get; set; }
        public int iLine { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, false);
            iLine = _is.Read(iLine, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iLine, 1);
        }
    }
}

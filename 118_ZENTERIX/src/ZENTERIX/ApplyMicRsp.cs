/*
 * Replies to a mic application with one bool, bSuccess, under Jce tag 0. ReadFrom passes true as
 * the last argument, and no Display override is given.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 嘉宾申请上麦响应
    /// </summary>
    public class ApplyMicRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 响应是否成功
        /// </summary>
        public bool bSuccess { get; set; }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bSuccess = _is.Read(bSuccess, 0, true);
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bSuccess, 0);
        }
    }
}

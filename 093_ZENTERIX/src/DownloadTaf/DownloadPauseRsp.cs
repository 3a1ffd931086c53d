/*
 * The answer to a pause request: URL at Jce tag 0, code at tag 1. An absent tag 1 leaves Code at
 * 0, the success value, on a new instance.
 */
using Wup.Jce;

namespace DownloadTaf
{
    //暂停下载应答
    public sealed class DownloadPauseRsp : JceStruct
    {
        //下载URL
        public string DownloadUrl { get; set; }
        //返回码 0 成功 -1 失败
        public int Code { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            DownloadUrl = _is.Read(DownloadUrl, 0, false);
            Code = _is.Read(Code, 1, false);
        }
 
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(DownloadUrl, 0, true);
            _os.Write(Code, 1);
        }
    }
}

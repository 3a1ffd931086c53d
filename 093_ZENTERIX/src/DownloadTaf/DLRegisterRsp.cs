/*
 * A reply to a downloader register request, with a return code, a description and a RegisterType
 * at Jce tags 0 to 2.
 */
using Wup.Jce;

namespace DownloadTaf
{
    //下载保活通信注册应答包
    public sealed class DLRegisterRsp : JceStruct
    {
        //返回码
        public int Code { get; set; }
        //备注
        public string Desc { get; set; }
        //DLNoticeMessage_Started/DLNoticeMessage_Progress/DLNoticeMessage_Completed
        public int RegisterType { get; set; }
        /// <summary>
        /// Reads use the same tags as writes. None is required, so an absent Desc stays null on a
        /// new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            Code = _is.Read(Code, 0, false);
            Desc = _is.Read(Desc, 1, false);
            RegisterType = _is.Read(RegisterType, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Code, 0);
            _os.Write(Desc, 1, true);
            _os.Write(RegisterType, 2);
        }
    }
}

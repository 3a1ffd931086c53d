using Wup.Jce;

namespace DownloadTaf
{
    //下载保活通信注册请求包
    public sealed class DLRegisterReq : JceStruct
    {
        /// <summary>
        /// Carries one of the DLMsg_ values from DLConfig.
        /// </summary>
        public int RegisterType { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            RegisterType = _is.Read(RegisterType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(RegisterType, 0);
        }
    }
}

/*
 * Request and response JCE structs for opening an applet. The request sends its id and launch
 * string as required tags 0 and 1, and the response returns whether opening worked under tag 0.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal class LaunchAppletReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 小程序gh_id 需要带前面的 gh_ 前缀
        /// </summary>
        public string WxAppId { get; set; } = "";
        
        /// <summary>
        /// 小程序打开参数拼接
        /// </summary>
        public string LaunchInfo { get; set; } = "";
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(WxAppId, 0, true);
            output.Write(LaunchInfo, 1, true);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            WxAppId = input.Read(WxAppId, 0, true);
            // Fields are read by tag rather than by position, so both sides must keep 0 for the id
            // and 1 for the launch info.
            LaunchInfo = input.Read(LaunchInfo, 1, true);
        }
    }

    internal class LaunchAppletRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// true 打开成功
        /// false 打开失败
        /// </summary>
        public bool Success { get; set; }
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(Success, 0);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            Success = input.Read(Success, 0, true);
        }


    }
}

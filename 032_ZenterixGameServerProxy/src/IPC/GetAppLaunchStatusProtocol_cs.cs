/*
 * Request and response JCE structs for querying one app's install or launch state by package name.
 * The request sends the package name under tag 0, and the response returns an integer status code
 * under tag 0.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal class GetAppLaunchStatusReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// app的包名
        /// </summary>
        public string PkgName { get; set; } = "";
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(PkgName, 0, true);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            PkgName = input.Read(PkgName, 0, true);
        }
    }

    internal class GetAppLaunchStatusRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// int类型，表示app的安装状态：
        /// STATUS_UNINSTALLED = 0;
        /// STATUS_INSTALLING= 1;
        /// STATUS_LAUNCH = 2;
        /// STATUS_GET = 3;
        /// STATUS_INSTALL_SUCCESS = 4;
        /// STATUS_INSTALL_FAILD = 5;
        /// STATUS_UNINSTALLING = 6;
        /// STATUS_UNINSTALLED_FAILED = 7;
        /// STATUS_INIT = 100,~表示app计算状态未知
        /// </summary>
        public int Status { get; set; }
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(Status, 0);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            // Tag 0 is required here, so a response stream without a status fails to read. Without
            // that check it would silently report 0, which means uninstalled.
            Status = input.Read(Status, 0, true);
        }

    }
}

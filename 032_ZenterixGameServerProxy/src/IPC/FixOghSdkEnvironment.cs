/*
 * Defines the request and response pair for one IPC call, carried as JCE structs. The request
 * names an installer file, its MD5 and a timeout, and the response carries a single success flag.
 * WriteTo and ReadFrom must use the same tag numbers, because fields are matched by tag rather
 * than by position.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal class FixOghSdkEnvironmentReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 互玩引擎安装包路径
        /// </summary>
        public string InstallerPath { get; set; } = string.Empty;

        /// <summary>
        /// 互玩引擎安装包文件MD5
        /// </summary>
        public string FileMd5 { get; set; } = string.Empty;
        
        /// <summary>
        /// 设置超时时间
        /// </summary>
        public int TimeOutSeconds { get; set; } = 720;
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(InstallerPath, 0, true);
            output.Write(FileMd5, 1, true);
            output.Write(TimeOutSeconds, 2);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            InstallerPath = input.Read(InstallerPath, 0, true);
            FileMd5 = input.Read(FileMd5, 1, true);
            // Tag 2 is read as not required, so a stream without it leaves TimeOutSeconds at its
            // current value, which is 720 on a fresh object.
            TimeOutSeconds = input.Read(TimeOutSeconds, 2, false);
        }
    }

    internal class FixOghSdkEnvironmentRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// true 成功
        /// false 失败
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

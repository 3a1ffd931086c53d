/*
 * Holds the client-to-IPC request wrapper, which pairs a command with the callback for its
 * response. Also holds the JCE structs for asking whether the applet engine is being installed,
 * where the request struct carries no fields.
 */
namespace Zenterix.GameServerProxy.IPC
{
    /// <summary>
    /// Client -> IPC
    /// </summary>
    internal class IpcReq
    {
        /// <summary>
        /// Both values are fixed at construction and exposed read-only, so a request's command and
        /// callback cannot be swapped later.
        /// </summary>
        public IpcReq(RequestCommand command, System.Action<ResponseCommand> callback)
        {
            this.Command = command;
            this.Callback = callback;
        }

        public RequestCommand Command { get; }
        public System.Action<ResponseCommand> Callback { get; }
    }

    /// <summary>
    /// 查询管理员进程是否安装小程序设备
    /// </summary>
    internal class IsInstallAppletEngineReq: Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
          
        }
    }

    /// <summary>
    /// 查询引擎是否安装小程序设备返回格式
    /// </summary>
    internal class IsInstallAppletEngineRsp: Wup.Jce.JceStruct
    {
        /// <summary>
        /// true：安装中 false：没有安装
        /// </summary>
        public bool Installing { get; set; }
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(Installing, 0);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            Installing = input.Read(Installing, 0, true);
        }
    }
}

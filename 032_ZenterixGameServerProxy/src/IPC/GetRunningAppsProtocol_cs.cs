/*
 * JCE structs for asking which apps are running. The request has no fields and writes nothing, and
 * the response carries a success flag under tag 0 and a list of app strings under tag 1.
 */
using System.Collections.Generic;

namespace Zenterix.GameServerProxy.IPC
{
    internal class GetRunningAppsReq : Wup.Jce.JceStruct
    {
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            
        }
    }

    internal class GetRunningAppsRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }
        
        /// <summary>
        /// 正在运行的App列表
        /// </summary>
        public List<string> RunningApps { get; set; } = new List<string>();
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(Success, 0);
            output.Write(RunningApps, 1);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            Success = input.Read(Success, 0, true);
            // The stream's Read hands back a value that must be cast to List<string> before it can
            // be assigned.
            RunningApps = (List<string>)input.Read(RunningApps, 1, true);
        }

    }
}

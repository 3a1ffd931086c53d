/*
 * JCE request and response for installing an app. The request carries the package name, a JSON
 * parameter string and a timeout in seconds, and the response reports success.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal class InstallAppReq : Wup.Jce.JceStruct
    {
        public string PkgName { get; set; } = "";
        public string JsonParam { get; set; } = "";
        public int TimeOutSeconds { get; set; } = 720;
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(PkgName, 0, true);
            output.Write(JsonParam, 1, true);
            output.Write(TimeOutSeconds, 2);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            PkgName = input.Read(PkgName, 0, true);
            JsonParam = input.Read(JsonParam, 1, true);
            // Only the timeout is read as optional, so a stream lacking tag 2 still parses and
            // TimeOutSeconds keeps 720 on a fresh object.
            TimeOutSeconds = input.Read(TimeOutSeconds, 2, false);
        }
    }

    internal class InstallAppRsp : Wup.Jce.JceStruct
    {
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

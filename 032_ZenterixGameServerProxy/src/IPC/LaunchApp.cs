/*
 * JCE structs for launching a PC app by package name with a JSON parameter string. Both request
 * fields are required tags 0 and 1, and the response returns whether the launch succeeded.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal class LaunchAppReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 指定拉起的PC端App包名
        /// </summary>
        public string PkgName { get; set; } = "";
        
        /// <summary>
        /// 打开app需要的json参数
        /// </summary>
        public string JsonParam { get; set; } = "";
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(PkgName, 0, true);
            output.Write(JsonParam, 1, true);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            PkgName = input.Read(PkgName, 0, true);
            // Both tags are read as required, so a stream missing either the package name or the
            // JSON parameters fails instead of producing an empty field.
            JsonParam = input.Read(JsonParam, 1, true);
        }
    }

    internal class LaunchAppRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 拉起是否成功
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

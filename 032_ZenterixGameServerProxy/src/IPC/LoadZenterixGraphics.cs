/*
 * Request and response JCE structs for asking the other side to load a library by absolute file
 * path. The path travels as required tag 0, and the reply is a single success flag, also under tag
 * 0.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal class LoadZenterixGraphicsReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 文件绝对路径
        /// </summary>
        public string DllFilePath { get; set; } = "";
        
        public override void WriteTo(Wup.Jce.JceOutputStream output)
        {
            output.Write(DllFilePath, 0, true);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream input)
        {
            DllFilePath = input.Read(DllFilePath, 0, true);
        }
    }

    internal class LoadZenterixGraphicsRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 是否成功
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

using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 结束交友悬浮PK的回包
    /// </summary>
    public sealed class StopMFVirtualPKRsp : JceStruct
    {
        public string sMessage = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = (string)_is.Read(sMessage, 0, false);
        }
    }
}

/*
 * Jce struct with a registration state at tag 0 and a group name at tag 1. ReadFrom and WriteTo
 * use the same tags and have no error handling.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 上下麦用于S下发回原来上报的通知信息
    /// </summary>
    public class RegGlobalGroup : JceStruct
    {
        public int iRegState { get; set; }
        public string sGroupName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iRegState = _is.Read(this.iRegState, 0, false);
            this.sGroupName = _is.Read(this.sGroupName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRegState, 0);
            _os.Write(this.sGroupName, 1, false);
        }
    }
}

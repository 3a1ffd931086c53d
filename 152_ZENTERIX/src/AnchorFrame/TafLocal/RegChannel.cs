/*
 * Jce struct carrying registration fields at tags 1 to 7, with numbering starting at 1. Unlike the
 * wrappers that catch errors, its read and write let exceptions reach the caller.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 手Y上报请求
    /// </summary>
    public class RegChannel : JceStruct
    {
        public long lTid { get; set; }
        public long lSid { get; set; }
        public int iRegState { get; set; }

        public long lGroupId { get; set; }
        public long lGroupType { get; set; }
        public int iDeRegisterType { get; set; }

        public List<string> vGroupId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional. A field whose tag is absent keeps its current value, which is
            // zero or null on a fresh instance.
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.iRegState = _is.Read(this.iRegState, 3, false);
            this.lGroupId = _is.Read(this.lGroupId, 4, false);
            this.lGroupType = _is.Read(this.lGroupType, 5, false);
            this.iDeRegisterType = _is.Read(this.iDeRegisterType, 6, false);
            this.vGroupId = (List<string>)_is.Read(this.vGroupId, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes go in tag order 1 through 7, matching ReadFrom.
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.iRegState, 3);
            _os.Write(this.lGroupId, 4);
            _os.Write(this.lGroupType, 5);
            _os.Write(this.iDeRegisterType, 6);
            _os.Write(this.vGroupId, 7);
        }
    }
}

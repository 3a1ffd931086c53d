/*
 * Response struct whose only content is a list of ActIssueItem at tag 0, which is written, read as
 * optional and displayed as one value.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class ActivityDIYRsp : JceStruct
    {
        public List<ActIssueItem> vActList
        {
            get; set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vActList, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The read result is cast to List<ActIssueItem>; vActList starts null on a new
            // instance.
            this.vActList = (List<ActIssueItem>)_is.Read(this.vActList, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vActList, "vActList");
        }
    }
}

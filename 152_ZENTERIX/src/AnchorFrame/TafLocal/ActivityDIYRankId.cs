/*
 * Carries a list of ranking activity entries as one serializable struct: WriteTo and ReadFrom move
 * the whole list under tag 0, and Display prints it for logs.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 活动信息
    /// </summary>
    public sealed class ActivityDIYRankId : JceStruct
    {
        /// <summary>
        /// 活动Id列表
        /// </summary>
        public List<ActivityDIYRankIdInfo> vActIdList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vActIdList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current list goes to Read together with tag 0, and the result is cast back to
            // the list type, so anything else stored under that tag fails the cast.
            this.vActIdList = (List<ActivityDIYRankIdInfo>)_is.Read(this.vActIdList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vActIdList, "vActIdList");
        }
    }
}

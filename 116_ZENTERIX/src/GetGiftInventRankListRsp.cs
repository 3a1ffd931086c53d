/*
 * Response message that carries two lists of UserRankInfo under tags 0 and 1, written and read in
 * that tag order and shown by name through JceDisplayer.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class GetGiftInventRankListRsp : JceStruct
    {
        public List<UserRankInfo> vUserRankInfo { get; set; }

        public List<UserRankInfo> vPresenterRankInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vUserRankInfo, 0);
            _os.Write(vPresenterRankInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each list read passes false, so neither tag has to appear in the incoming bytes, and
            // the object Read returns is cast back to List<UserRankInfo>.
            vUserRankInfo = (List<UserRankInfo>)_is.Read(vUserRankInfo, 0, false);
            vPresenterRankInfo = (List<UserRankInfo>)_is.Read(vPresenterRankInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vUserRankInfo, "vUserRankInfo");
            _ds.Display(vPresenterRankInfo, "vPresenterRankInfo");
        }
    }
}

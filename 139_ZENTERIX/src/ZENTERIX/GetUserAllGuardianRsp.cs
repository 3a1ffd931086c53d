using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The presenters a user guards.
    /// </summary>
    public sealed class GetUserAllGuardianRsp : JceStruct
    {
        public List<GuardPresenterInfo> vPresenterInfo
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vPresenterInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vPresenterInfo = (List<GuardPresenterInfo>)_is.Read(vPresenterInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vPresenterInfo, "vPresenterInfo");
        }
    }
}

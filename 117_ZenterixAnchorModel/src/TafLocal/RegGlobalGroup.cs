/*
 * Jce structure pairing a registration state at tag 0 with a group name at tag 1, both read as
 * optional.
 */
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    public class RegGlobalGroup : JceStruct
    {
        public int iRegState { get; set; }
        public string sGroupName { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iRegState = _is.Read(iRegState, 0, false);
            sGroupName = _is.Read(sGroupName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRegState, 0);
            _os.Write(sGroupName, 1, false);
        }
    }
}

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// P2P groups to leave.
    /// </summary>
    public sealed class WSP2PCloseNotify : JceStruct
    {
        public List<string> vGroupId
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vGroupId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vGroupId = (List<string>)_is.Read(vGroupId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vGroupId, "vGroupId");
        }
    }
}

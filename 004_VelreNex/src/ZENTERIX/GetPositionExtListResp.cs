/*
 * Pairs a common response header at tag 0 with a list of MidExtQuery.ExtMain entries at tag 1.
 * Both are optional on read and shown by name in Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetPositionExtListResp : JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set; }

        public List<MidExtQuery.ExtMain> extMainList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(extMainList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            response = (MidExtComm.ExtCommonResponse)_is.Read(response, 0, false);
            // Read returns object, so the list is cast to its element type; a missing tag leaves
            // extMainList unchanged.
            extMainList = (List<MidExtQuery.ExtMain>)_is.Read(extMainList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(response, "response");
            _ds.Display(extMainList, "extMainList");

        }
    }
}

/*
 * Carries a single field: a list of ProgramInfo entries, written and read as tag 0. Display prints
 * each element under the name vProgramInfo.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProgramListRsp : JceStruct
    {
        /// <summary>
        /// Has no initializer, so the list is null on a new object until it is set or read.
        /// </summary>
        public System.Collections.Generic.List<ZENTERIX.ProgramInfo> vProgramInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vProgramInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vProgramInfo = (System.Collections.Generic.List<ZENTERIX.ProgramInfo>) _is.Read<System.Collections.Generic.List<ZENTERIX.ProgramInfo>>(vProgramInfo, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.ProgramInfo>(vProgramInfo, "vProgramInfo");
        }
    }
}

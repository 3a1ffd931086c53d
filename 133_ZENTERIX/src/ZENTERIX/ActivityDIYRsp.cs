/*
 * Carries a list of ActIssueItem entries as its only field, under JCE tag 0. Each item in turn
 * nests its info struct and two config structs.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class ActivityDIYRsp : JceStruct
    {
        public List<ActIssueItem> vActList { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vActList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vActList = (List<ActIssueItem>)_is.Read<List<ActIssueItem>>(this.vActList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // A single field is printed, so the displayer is built and used in one expression.
            new JceDisplayer(_os, _level).Display<ActIssueItem>(this.vActList, "vActList");
        }
    }
}

/*
 * Response wrapping a single RelationItem struct at tag 0, written by WriteTo, read by ReadFrom
 * and shown by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetRelationRsp : JceStruct
    {
        public RelationItem tItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tItem, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Left unchanged when tag 0 is absent, which means null on a new instance.
            this.tItem = (RelationItem)_is.Read<RelationItem>(this.tItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display<RelationItem>(this.tItem, "tItem");
        }
    }
}

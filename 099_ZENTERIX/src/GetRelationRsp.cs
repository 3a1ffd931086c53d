/*
 * Response message carrying a single RelationItem, nested as a struct under Jce tag 0.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetRelationRsp : JceStruct
    {
        public RelationItem tItem
        {
            get;
            set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tItem, 0);
        }

        /// <summary>
        /// An absent tag 0 leaves tItem at the value passed in.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tItem = (RelationItem)_is.Read<RelationItem>(tItem, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<RelationItem>(tItem, "tItem");
        }

    }

}

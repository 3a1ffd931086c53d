/*
 * Carries a response holding a new relation value and a message, and converts it to and from the
 * Jce tagged format: WriteTo puts iNewRelation at tag 0 and sMessage at tag 1, ReadFrom reads
 * those same tags back, and Display writes a readable dump of both into a StringBuilder.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 修改关注关系响应
    /// </summary>
    public sealed class ModRelationRsp : JceStruct
    {
        public int iNewRelation
        {
            get { return _iNewRelation; }
            set { _iNewRelation = value; }
        }
        private int _iNewRelation;

        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        private string _sMessage = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNewRelation, 0);
            _os.Write(sMessage, 1, true);
        }

        /// <summary>
        /// A tag missing from the stream leaves the value already held.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iNewRelation = _is.Read(iNewRelation, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iNewRelation, "iNewRelation");
            _ds.Display(sMessage, "sMessage");
        }
    }
}

/*
 * Response message in the Jce tagged format returning an integer relation value under tag 0 and a
 * text message under tag 1.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class ModRelationRsp : JceStruct
    {
        public int iNewRelation
        {
            get
            {
                return _iNewRelation;
            }
            set
            {
                _iNewRelation = value;
            }
        }

        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNewRelation, 0);
            _os.Write(sMessage, 1, false);
        }

        /// <summary>
        /// Both tags are optional. A response carrying only tag 0 leaves sMessage empty on a new
        /// object, and one without tag 0 leaves iNewRelation at 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iNewRelation = _is.Read(iNewRelation, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(iNewRelation, "iNewRelation");
            _jd.Display(sMessage, "sMessage");
        }

        /// <summary>
        /// The message defaults to empty rather than null.
        /// </summary>
        private string _sMessage = "";
        private int _iNewRelation;
    }

}

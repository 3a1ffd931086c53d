/*
 * Tag description with an integer id, a name and a colour string at JCE tags 0, 1 and 2, written,
 * read and displayed in that order. Every tag is optional when read.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MTagInfo : JceStruct
    {
        private int _iId;
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        public string sColor
        {
            get
            {
                return _sColor;
            }
            set
            {
                _sColor = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_iId, 0);
            _os.Write(_sName, 1);
            _os.Write(_sColor, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // An absent tag keeps the current value. For example, reading a stream that holds only
            // tag 1 with "x" into a new object gives iId 0, sName "x" and sColor "".
            _iId = _is.Read(_iId, 0, false);
            _sName = _is.Read(_sName, 1, false);
            _sColor = _is.Read(_sColor, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_iId, "iId");
            _ds.Display(_sName, "sName");
            _ds.Display(_sColor, "sColor");
        }

        /// <summary>
        /// Because of the empty defaults, a new tag holds no null strings.
        /// </summary>
        private string _sName = "";
        private string _sColor = "";
    }
}

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One poll option. Only the three string fields exist, on tags 0 to 2.
    /// </summary>
    public sealed class MomentVoteOption : JceStruct
    {
        public MomentVoteOption()
        {
        }

        private string _sOptionId = "";
        public string sOptionId
        {
            get
            {
                return _sOptionId;
            }
            set
            {
                _sOptionId = value;
            }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        private string _sPicUrl = "";
        public string sPicUrl
        {
            get
            {
                return _sPicUrl;
            }
            set
            {
                _sPicUrl = value;
            }
        }

        /// <summary>
        /// All three strings go out through the same three-argument overload, at tags 0, 1 and 2.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_sOptionId, 0, true);
            _os.Write(_sTitle, 1, true);
            _os.Write(_sPicUrl, 2, true);
        }

        /// <summary>
        /// A fresh option missing any tag keeps "" for that field.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sOptionId = _is.Read(_sOptionId, 0, false);
            this._sTitle = _is.Read(_sTitle, 1, false);
            this._sPicUrl = _is.Read(_sPicUrl, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sOptionId, "sOptionId");
            _ds.Display(_sTitle, "sTitle");
            _ds.Display(_sPicUrl, "sPicUrl");
        }

    }
}

/*
 * Describes an emoticon with five strings (sId, sName, sEscape, sUrl and sExtraUrl) and moves them
 * through Jce serialization under tags 0 to 4. Every string starts as an empty string. WriteTo and
 * ReadFrom share one tag per property, and Display lists the same five fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ExpressionEmoticon : JceStruct
    {
        private string _sId = "";
        public string sId
        {
            get
            {
                return _sId;
            }
            set
            {
                _sId = value;
            }
        }

        private string _sName = "";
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

        private string _sEscape = "";
        public string sEscape
        {
            get
            {
                return _sEscape;
            }
            set
            {
                _sEscape = value;
            }
        }

        private string _sUrl = "";
        public string sUrl
        {
            get
            {
                return _sUrl;
            }
            set
            {
                _sUrl = value;
            }
        }

        private string _sExtraUrl = "";
        public string sExtraUrl
        {
            get
            {
                return _sExtraUrl;
            }
            set
            {
                _sExtraUrl = value;
            }
        }


        /// <summary>
        /// Each string is written with the same extra false argument. The tags run from 0 to 4 in
        /// declaration order and must stay in step with ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0, false);
            _os.Write(sName, 1, false);
            _os.Write(sEscape, 2, false);
            _os.Write(sUrl, 3, false);
            _os.Write(sExtraUrl, 4, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All five reads are optional, so a message without, say, tag 4 leaves sExtraUrl as it
            // was, which is an empty string on a new instance.
            sId = _is.Read(sId, 0, false);
            sName = _is.Read(sName, 1, false);
            sEscape = _is.Read(sEscape, 2, false);
            sUrl = _is.Read(sUrl, 3, false);
            sExtraUrl = _is.Read(sExtraUrl, 4, false);
        }

        /// <summary>
        /// Appends the five fields through one JceDisplayer at the given level, in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sId, "sId");
            _ds.Display(sName, "sName");
            _ds.Display(sEscape, "sEscape");
            _ds.Display(sUrl, "sUrl");
            _ds.Display(sExtraUrl, "sExtraUrl");
        }

    }

}

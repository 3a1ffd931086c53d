/*
 * Carries one tag record: six scalar fields plus a string map of extras, written under JCE tags 0
 * through 6 by WriteTo and restored field by field by ReadFrom. Display renders the same fields,
 * in the same order, into a text builder.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACCommonMasterTag : JceStruct
    {
        private string _sId = "";
        public string sId 
        { 
            get { return _sId; } 
            set { _sId = value;} 
        }

        private int _iShowType = 0;
        public int iShowType 
        { 
            get { return _iShowType; } 
            set { _iShowType = value;} 
        }

        private string _sDetailType = "";
        public string sDetailType 
        { 
            get { return _sDetailType; } 
            set { _sDetailType = value;} 
        }

        private string _sName = "";
        public string sName 
        { 
            get { return _sName; } 
            set { _sName = value;} 
        }

        private string _sIconUrl = "";
        public string sIconUrl 
        { 
            get { return _sIconUrl; } 
            set { _sIconUrl = value;} 
        }

        private string _sImageUrl = "";
        public string sImageUrl 
        { 
            get { return _sImageUrl; } 
            set { _sImageUrl = value;} 
        }

        /// <summary>
        /// Unlike the string fields, this map has no initializer, so it stays null until it is set
        /// or read.
        /// </summary>
        public Dictionary<string, string> mpExtra { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(iShowType, 1);
            _os.Write(sDetailType, 2, true);
            _os.Write(sName, 3, true);
            _os.Write(sIconUrl, 4, true);
            _os.Write(sImageUrl, 5, true);
            // These tag numbers are the wire contract. ReadFrom looks fields up by the same
            // numbers, so renumbering one side breaks decoding.
            _os.Write(mpExtra, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every field is read as optional, so a stream that lacks a tag leaves that field at
            // its current value.
            sId = _is.Read(sId, 0, false);
            iShowType = _is.Read(iShowType, 1, false);
            sDetailType = _is.Read(sDetailType, 2, false);
            sName = _is.Read(sName, 3, false);
            sIconUrl = _is.Read(sIconUrl, 4, false);
            sImageUrl = _is.Read(sImageUrl, 5, false);
            // If the read result is not a Dictionary<string, string>, the as-cast yields null
            // rather than throwing.
            mpExtra = _is.Read(mpExtra, 6, false) as Dictionary<string, string>;
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sId, "sId");
            _ds.Display(iShowType, "iShowType");
            _ds.Display(sDetailType, "sDetailType");
            _ds.Display(sName, "sName");
            _ds.Display(sIconUrl, "sIconUrl");
            _ds.Display(sImageUrl, "sImageUrl");
            _ds.Display(mpExtra, "mpExtra");
        }
    }
}

/*
 * Holds four string fields that the extension requests embed at their tag 1. They are written as
 * JCE tags 0 to 3 and read back by the same tags. All four start as empty strings, so an instance
 * sent without setting them carries empty values rather than nulls.
 */
using System.Text;

namespace MidExtComm
{
    public sealed class ExtCommonRequest : Wup.Jce.JceStruct
    {
        private string _componentTag = "";

        private string _jwt = "";

        private string _sHostId = "";

        private string _extVersionTag = "";

        public string componentTag
        {
            get { return _componentTag; }

            set { _componentTag = value; }
        }

        public string jwt
        {
            get { return _jwt; }

            set { _jwt = value; }
        }

        public string sHostId
        {
            get { return _sHostId; }

            set { _sHostId = value; }
        }

        public string extVersionTag
        {
            get { return _extVersionTag; }

            set { _extVersionTag = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The tag numbers, not the property names, identify each field on the wire, so
            // renumbering them breaks decoding by a peer that expects tags 0 to 3.
            _os.Write(componentTag, 0, true);
            _os.Write(jwt, 1, true);
            _os.Write(sHostId, 2, true);
            _os.Write(extVersionTag, 3, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            componentTag = _is.Read(componentTag, 0, false);
            jwt = _is.Read(jwt, 1, false);
            sHostId = _is.Read(sHostId, 2, false);
            extVersionTag = _is.Read(extVersionTag, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string>(this.componentTag, "componentTag");
            _ds.Display<string>(this.jwt, "jwt");
            _ds.Display<string>(this.sHostId, "sHostId");
            _ds.Display<string>(this.extVersionTag, "extVersionTag");
        }
    }
}

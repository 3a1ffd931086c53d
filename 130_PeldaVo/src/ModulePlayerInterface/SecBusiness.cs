/*
 * Pairs a long identifier with a byte list for the Jce encoding. WriteTo emits them under tags 0
 * and 1, ReadFrom restores them from the same tags, and Display prints both by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class SecBusiness : JceStruct
    {
        private long _lUri;

        public long lUri
        {
            get
            {
                return this._lUri;
            }
            set
            {
                this._lUri = value;
            }
        }

        public List<byte> vData { get; set; }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUri, 0);
            _os.Write(this.vData, 1);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.lUri = _is.Read(this.lUri, 0, false);
            // vData starts null, and a missing tag 1 leaves whatever it held before the call.
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUri, "lUri");
            _ds.Display(this.vData, "vData");
        }
    }
}

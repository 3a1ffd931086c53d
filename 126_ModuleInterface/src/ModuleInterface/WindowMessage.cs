/*
 * Pairs a long, msg, with a string, ext, as a Jce struct. WriteTo writes msg under tag 0 and ext
 * under tag 1, ReadFrom reads them back from the same tags, and Display prints both by name.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class WindowMessage : JceStruct
    {
        private long _msg;

        /// <summary>
        /// Starts as an empty string while msg starts at 0, so a fresh instance has a value in both
        /// fields before either is set.
        /// </summary>
        private string _ext = "";

        public long msg
        {
            get
            {
                return this._msg;
            }
            set
            {
                this._msg = value;
            }
        }

        public string ext
        {
            get
            {
                return this._ext;
            }
            set
            {
                this._ext = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.msg, 0);
            _os.Write(this.ext, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.msg = _is.Read(this.msg, 0, false);
            this.ext = _is.Read(this.ext, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.msg, "msg");
            jceDisplayer.Display(this.ext, "ext");
        }
    }
}

/*
 * Wraps a single string, sName, as a Jce struct stored under tag 0; WriteTo, ReadFrom and Display
 * each touch only that field.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class UserStreamName : JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance holds a string here
        /// before any read.
        /// </summary>
        private string _sName = "";

        public string sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sName, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sName = _is.Read(this.sName, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sName, "sName");
        }
    }
}

/*
 * A pair of strings stored under tags 0 and 1, used as the element type of AVConfig's list, with
 * Display printing each side by name.
 */
using System.Text;

namespace CP.IPC.Protocol
{
    /// <summary>
    /// 两两配对{string,string}
    /// </summary>
    public sealed class ConfigPair : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts as an empty string instead of null, so a pair nobody filled in still writes and
        /// displays text.
        /// </summary>
        private string _first = "";
        public string first
        {
            get
            {
                return this._first;
            }
            set
            {
                this._first = value;
            }
        }

        private string _second = "";
        public string second
        {
            get
            {
                return this._second;
            }
            set
            {
                this._second = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.first, 0, false);

            _os.Write(this.second, 1, false);
        }

        /// <summary>
        /// Both tags are optional, so data missing one leaves that side at its current value, the
        /// empty string on a fresh instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.first = _is.Read(this.first, 0, false);

            this.second = _is.Read(this.second, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _d = new Wup.Jce.JceDisplayer(_os, _level);

            _d.Display(this.first, "first");

            _d.Display(this.second, "second");

        }
    }
}

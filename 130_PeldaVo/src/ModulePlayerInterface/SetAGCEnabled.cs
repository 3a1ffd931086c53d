/*
 * Wraps one bool flag that WriteTo and ReadFrom move under Jce tag 0 and that Display prints by
 * name.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class SetAGCEnabled : JceStruct
    {
        public bool enable
        {
            get
            {
                return this._enable;
            }
            set
            {
                this._enable = value;
            }
        }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.enable, 0);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.enable = _is.Read(this.enable, 0, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.enable, "enable");
        }
        /// <summary>
        /// Starts true; because ReadFrom passes the current value, a new instance decoded without
        /// tag 0 stays true.
        /// </summary>
        private bool _enable = true;

    }
}

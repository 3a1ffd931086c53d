/*
 * Holds one on/off flag as a Jce struct. The flag is written as a boolean under tag 0 and read
 * back from the same tag.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class SetAECEnabled : JceStruct
    {
        /// <summary>
        /// Defaults to true. A new instance read from a stream without tag 0 therefore ends up
        /// enabled, not false.
        /// </summary>
        bool _enable = true;

        public Boolean enable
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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.enable, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.enable = _is.Read(this.enable, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.enable, "enable");
        }
    }
}
#pragma warning restore 1591

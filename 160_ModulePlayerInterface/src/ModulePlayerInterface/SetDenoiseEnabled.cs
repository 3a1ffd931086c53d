/*
 * Carries one enable flag as a Jce struct, encoded under tag 0 by WriteTo, decoded from tag 0 by
 * ReadFrom and printed by Display.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class SetDenoiseEnabled : JceStruct
    {
        /// <summary>
        /// Initialised to true. If the incoming stream lacks tag 0, ReadFrom keeps this value, so
        /// the result reads as enabled.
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

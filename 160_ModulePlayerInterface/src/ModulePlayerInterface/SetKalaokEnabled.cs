/*
 * Stores a single boolean flag as a Jce struct. The flag is serialized at tag 0 and deserialized
 * from the same tag.
 */
#pragma warning disable 1591

namespace ModulePlayerInterface
{
    using global::System;
    using global::System.Text;
    using global::System.Collections.Generic;
    using global::Wup.Jce;

    public sealed class SetKalaokEnabled : JceStruct
    {
        /// <summary>
        /// True by default. Because the read at tag 0 is optional, an instance decoded from a
        /// stream without that tag stays true.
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

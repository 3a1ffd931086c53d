/*
 * Holds three integer values as a JCE struct, written under tags 0 to 2 and read back under the
 * same tags, with Display listing them by name. All three start at 0, and ReadFrom leaves a field
 * at 0 on a fresh instance when its tag is absent.
 */
namespace ModuleInterface
{
    public sealed class SoundValue : Wup.Jce.JceStruct
    {
        private int _iMicValue = 0;
        private int _iSoundValue = 0;
        private int _iKalaokValue = 0;

        public int iMicValue
        {
            get
            {
                return this._iMicValue;
            }
            set
            {
                this._iMicValue = value;
            }
        }

        public int iSoundValue
        {
            get
            {
                return this._iSoundValue;
            }
            set
            {
                this._iSoundValue = value;
            }
        }

        public int iKalaokValue
        {
            get
            {
                return this._iKalaokValue;
            }
            set
            {
                this._iKalaokValue = value;
            }
        }

        /// <summary>
        /// The write order follows the tag order. On read, only the tag number links a value to its
        /// field, not its position, so the tags must not be renumbered on one side alone.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iMicValue, 0);
            _os.Write(this.iSoundValue, 1);
            _os.Write(this.iKalaokValue, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iMicValue = _is.Read(this.iMicValue, 0, false);
            this.iSoundValue = _is.Read(this.iSoundValue, 1, false);
            this.iKalaokValue = _is.Read(this.iKalaokValue, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.iMicValue, "iMicValue").Display(this.iSoundValue, "iSoundValue").Display(this.iKalaokValue, "iKalaokValue");
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// This is a one-field struct, but it is nested at tag 4 of EmulatorCard, so adding fields here
    /// needs new tags starting from 1.
    /// </summary>
    public sealed class EmulatorCardButton : JceStruct
    {
        public EmulatorCardButton()
        {
        }

        public string sText
        {
            get
            {
                return this._sText;
            }
            set
            {
                this._sText = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sText, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sText = _is.Read(this.sText, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.sText, "sText");
        }

        private string _sText = "";
    }
}

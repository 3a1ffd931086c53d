/*
 * Wraps a single button label string at tag 0 as a Jce struct, which EmulatorCard nests at its tag
 * 4.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class EmulatorCardButton : JceStruct
    {
        /// <summary>
        /// Starts empty, so an unset button writes an empty string rather than null.
        /// </summary>
        private string _sText = "";

        public string sText { get => _sText; set => _sText = value; }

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
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.sText, "sText");
        }
    }
}

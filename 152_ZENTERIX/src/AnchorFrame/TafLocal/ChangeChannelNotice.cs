/*
 * Carries one context string for a channel change notice, written and read under tag 0 and printed
 * by Display.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public sealed class ChangeChannelNotice : JceStruct
    {
        /// <summary>
        /// Starts empty rather than null, so a notice built without setting it writes an empty
        /// string.
        /// </summary>
        private string _sContext = "";

        public string sContext
        {
            get { return _sContext; }
            set { _sContext = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {

            _os.Write(this.sContext, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {

            this.sContext = (string)_is.Read(this.sContext, 0, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.sContext, "sContext");
        }
    }
}

/*
 * Sends one integer mode through Jce at tag 0; WriteTo, ReadFrom and Display each touch only
 * iMode.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class ChangeRenderModeInfo : JceStruct
    {
        public int iMode
        {
            get
            {
                return _iMode;
            }
            set
            {
                _iMode = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is not required; if absent, iMode keeps its current value, 0 on a new
            // instance.
            iMode = _is.Read(iMode, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iMode, "iMode");
        }

        private int _iMode;
    }
}

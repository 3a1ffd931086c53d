using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    /// <summary>
    /// Single integer switch on tag 0. It is optional on read and 0 when absent on a new instance.
    /// </summary>
    public sealed class ImageEnhanceSwitchInfo : JceStruct
    {
        public int iSwitch
        {
            get
            {
                return _iSwitch;
            }
            set
            {
                _iSwitch = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSwitch, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iSwitch = _is.Read(iSwitch, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iSwitch, "iSwitch");
        }

        private int _iSwitch;
    }
}

/*
 * Carries a subscription notice of three integers (port, channel type and an enable value) in Jce
 * tags 0, 1 and 2. ReadFrom reads the same tags with the current values as fallbacks, and Display
 * prints them in write order.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class CommonDataSubNotice : JceStruct
    {
        public int iPort
        {
            get
            {
                return _iPort;
            }
            set
            {
                _iPort = value;
            }
        }
        public int iChannelType
        {
            get
            {
                return _iChannelType;
            }
            set
            {
                _iChannelType = value;
            }
        }
        public int iEnable
        {
            get
            {
                return _iEnable;
            }
            set
            {
                _iEnable = value;
            }
        }
        /// <summary>
        /// iPort is tag 0, iChannelType tag 1, iEnable tag 2; both directions must agree.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPort, 0);
            _os.Write(iChannelType, 1);
            _os.Write(iEnable, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iPort = _is.Read(iPort, 0, false);
            iChannelType = _is.Read(iChannelType, 1, false);
            // iEnable stays at its current value, 0 on a new instance, if tag 2 is missing.
            iEnable = _is.Read(iEnable, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iPort, "iPort");
            _ds.Display(iChannelType, "iChannelType");
            _ds.Display(iEnable, "iEnable");
        }

        private int _iPort;
        private int _iChannelType;
        private int _iEnable;
    }
}

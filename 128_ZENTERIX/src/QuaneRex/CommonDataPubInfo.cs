/*
 * Publishes a data item: a port, a channel type, a content string and a 64-bit lPTS value, carried
 * in Jce tags 0 to 3. WriteTo and ReadFrom share that tag mapping, ReadFrom keeps each field's
 * current value when its tag is missing, and Display lists the four fields in the same order.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class CommonDataPubInfo : JceStruct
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
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }
        public long lPTS
        {
            get
            {
                return _lPTS;
            }
            set
            {
                _lPTS = value;
            }
        }
        /// <summary>
        /// Tags run iPort 0, iChannelType 1, sContent 2, lPTS 3; ReadFrom below must keep the same
        /// numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPort, 0);
            _os.Write(iChannelType, 1);
            _os.Write(sContent, 2, true);
            // lPTS is a long and uses the 64-bit overload.
            _os.Write(lPTS, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iPort = _is.Read(iPort, 0, false);
            iChannelType = _is.Read(iChannelType, 1, false);
            // Falls back to the current sContent, "" on a new instance, when tag 2 is absent.
            sContent = _is.Read(sContent, 2, false);
            lPTS = _is.Read(lPTS, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iPort, "iPort");
            _ds.Display(iChannelType, "iChannelType");
            _ds.Display(sContent, "sContent");
            _ds.Display(lPTS, "lPTS");
        }

        private int _iPort;
        private int _iChannelType;
        private string _sContent = "";
        private long _lPTS;
    }
}

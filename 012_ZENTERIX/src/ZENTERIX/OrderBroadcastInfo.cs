/*
 * Holds one business setting for order broadcasting: a buss string, an int named enable, a
 * broadcast group string and an int named uri. These are written to and read from Jce tags 0 to 3
 * in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 预约转换播出的业务配置
    /// </summary>
    public sealed class OrderBroadcastInfo : JceStruct
    {
        public string buss
        {
            get { return _buss; }
            set { _buss = value; }
        }
        private string _buss = "";

        /// <summary>
        /// An int rather than a bool, so any value can be carried; nothing here tests it.
        /// </summary>
        public int enable
        {
            get { return _enable; }
            set { _enable = value; }
        }
        private int _enable;

        public string broadcastGroup
        {
            get { return _broadcastGroup; }
            set { _broadcastGroup = value; }
        }
        private string _broadcastGroup = "";

        /// <summary>
        /// Despite its name, this is an int, not a string.
        /// </summary>
        public int uri
        {
            get { return _uri; }
            set { _uri = value; }
        }
        private int _uri;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(buss, 0, true);
            _os.Write(enable, 1);
            _os.Write(broadcastGroup, 2, true);
            _os.Write(uri, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            buss = _is.Read(buss, 0, false);
            enable = _is.Read(enable, 1, false);
            broadcastGroup = _is.Read(broadcastGroup, 2, false);
            uri = _is.Read(uri, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(buss, "buss");
            _ds.Display(enable, "enable");
            _ds.Display(broadcastGroup, "broadcastGroup");
            _ds.Display(uri, "uri");
        }
    }
}

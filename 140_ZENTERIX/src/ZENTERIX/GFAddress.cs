/*
 * Holds a user's delivery contact details as a JCE struct: a name, a phone, an address and two
 * messaging IDs. WriteTo encodes the five strings under tags 0 to 4. ReadFrom decodes them under
 * the same tags, and Display prints them for debugging. The tag numbers are the wire contract, so
 * any change must be made in both methods and agreed with the other side.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 用户填写收货地址
    /// </summary>
    public sealed class GFAddress : JceStruct
    {
        /// <summary>
        /// Every string field starts as an empty string, so a fresh instance has no null strings to
        /// write or display.
        /// </summary>
        private string _sName = "";
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }
        private string _sPhone = "";
        public string sPhone
        {
            get { return _sPhone; }
            set { _sPhone = value; }
        }
        private string _sAddress = "";
        public string sAddress
        {
            get { return _sAddress; }
            set { _sAddress = value; }
        }
        private string _sWeixin = "";
        public string sWeixin
        {
            get { return _sWeixin; }
            set { _sWeixin = value; }
        }
        private string _sQQ = "";
        public string sQQ
        {
            get { return _sQQ; }
            set { _sQQ = value; }
        }
        /// <summary>
        /// Tags follow declaration order from 0 to 4, and ReadFrom relies on exactly these numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, true);
            _os.Write(sPhone, 1, true);
            _os.Write(sAddress, 2, true);
            _os.Write(sWeixin, 3, true);
            _os.Write(sQQ, 4, true);
        }
        /// <summary>
        /// Each read passes the field's current value with the required flag false, so an absent
        /// tag keeps that value instead of failing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sName = _is.Read(sName, 0, false);
            sPhone = _is.Read(sPhone, 1, false);
            sAddress = _is.Read(sAddress, 2, false);
            sWeixin = _is.Read(sWeixin, 3, false);
            sQQ = _is.Read(sQQ, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(sPhone, "sPhone");
            _ds.Display(sAddress, "sAddress");
            _ds.Display(sWeixin, "sWeixin");
            _ds.Display(sQQ, "sQQ");
        }
    }
}

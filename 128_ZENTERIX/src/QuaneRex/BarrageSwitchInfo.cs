/*
 * Serializes a switch request made of a drive-type string, the integer iSwithch and a 64-bit
 * hwndPlayer value into Jce tags 0, 1 and 2. ReadFrom uses the same tags with each field's current
 * value as the fallback, and Display prints the three fields under their names.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class BarrageSwitchInfo : JceStruct
    {
        public BarrageSwitchInfo()
        {
        }
        public string sDriveType
        {
            get
            {
                return _sDriveType;
            }
            set
            {
                _sDriveType = value;
            }
        }
        public int iSwithch
        {
            get
            {
                return _iSwithch;
            }
            set
            {
                _iSwithch = value;
            }
        }
        public long hwndPlayer
        {
            get
            {
                return _hwndPlayer;
            }
            set
            {
                _hwndPlayer = value;
            }
        }
        /// <summary>
        /// Tag order is sDriveType 0, iSwithch 1, hwndPlayer 2, and ReadFrom must match it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sDriveType, 0, true);
            _os.Write(iSwithch, 1);
            // hwndPlayer is a long, so it goes through the 64-bit Write overload rather than the
            // int one.
            _os.Write(hwndPlayer, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sDriveType = _is.Read(sDriveType, 0, false);
            iSwithch = _is.Read(iSwithch, 1, false);
            // Reading into a long keeps the full 64-bit value; storing it in an int field would
            // drop the high bits.
            hwndPlayer = _is.Read(hwndPlayer, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sDriveType, "sDriveType");
            _ds.Display(iSwithch, "iSwithch");
            _ds.Display(hwndPlayer, "hwndPlayer");
        }

        private string _sDriveType = "";
        private int _iSwithch;
        private long _hwndPlayer;
    }
}

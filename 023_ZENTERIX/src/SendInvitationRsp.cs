/*
 * Holds a reply with an int error code, an error message string, and the ints iInviteLimit and
 * iInviteCount, under JCE tags 0 to 3 in that order. WriteTo, ReadFrom and Display all walk the
 * same four fields in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SendInvitationRsp : JceStruct
    {
        private int _errCode;

        private string _errMsg = "";

        /// <summary>
        /// iInviteLimit and iInviteCount are carried as received; the class does not compare them
        /// or check one against the other.
        /// </summary>
        private int _iInviteLimit;

        private int _iInviteCount;

        public int errCode
        {
            get
            {
                return _errCode;
            }
            set
            {
                _errCode = value;
            }
        }

        public string errMsg
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }

        public int iInviteLimit
        {
            get
            {
                return _iInviteLimit;
            }
            set
            {
                _iInviteLimit = value;
            }
        }

        public int iInviteCount
        {
            get
            {
                return _iInviteCount;
            }
            set
            {
                _iInviteCount = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(errCode, 0);
            // errMsg is the only string, and this is the only write with the extra true argument.
            _os.Write(errMsg, 1, true);
            _os.Write(iInviteLimit, 2);
            _os.Write(iInviteCount, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All four tags are read as optional, each falling back to the property's current
            // value.
            errCode = _is.Read(errCode, 0, false);
            errMsg = _is.Read(errMsg, 1, false);
            iInviteLimit = _is.Read(iInviteLimit, 2, false);
            iInviteCount = _is.Read(iInviteCount, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(errCode, "errCode");
            jceDisplayer.Display(errMsg, "errMsg");
            jceDisplayer.Display(iInviteLimit, "iInviteLimit");
            jceDisplayer.Display(iInviteCount, "iInviteCount");
        }
    }
}

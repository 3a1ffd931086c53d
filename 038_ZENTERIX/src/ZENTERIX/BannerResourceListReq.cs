/*
 * Request struct that pairs a UserId with an int terminal type. WriteTo emits them under tags 0
 * and 1, ReadFrom reads the same tags, and Display lists both.
 */
using ZENTERIX;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class BannerResourceListReq : JceStruct
    {
        public UserId tUserId { get; set; }
        private int _iTerminalType;
        public int iTerminalType { get => _iTerminalType; set => _iTerminalType = value; }
        /// <summary>
        /// ReadFrom finds each field by its tag number, so tags 0 and 1 must stay tied to these
        /// fields on both ends.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(iTerminalType, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            iTerminalType = _is.Read(iTerminalType, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _out = new Wup.Jce.JceDisplayer(_os, _level);
            _out.Display(tUserId, "tUserId");
            _out.Display(iTerminalType, "iTerminalType");
        }
    }

}

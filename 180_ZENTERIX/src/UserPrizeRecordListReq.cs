/*
 * Carries a UserId struct under tag 0 and two ints, iStart and iCount, under tags 1 and 2. WriteTo
 * and ReadFrom use the same numbering, and Display prints them in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserPrizeRecordListReq : JceStruct
    {
        /// <summary>
        /// Null on a new object until it is assigned or read from tag 0.
        /// </summary>
        public UserId tUserId { get; set; }
        int _iStart = 0;
        public int iStart
        {
            get { return _iStart; }
            set { _iStart = value; }
        }
        int _iCount = 0;
        public int iCount
        {
            get { return _iCount; }
            set { _iCount = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(iStart, 1);
            _os.Write(iCount, 2);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Read as optional like the two ints, so a stream without tag 0 leaves tUserId as it
            // was.
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            iStart = _is.Read(iStart, 1, false);
            iCount = _is.Read(iCount, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDis = new JceDisplayer(_os, _level);
            jceDis.Display<UserId>(tUserId, "tUserId");
            jceDis.Display(iStart, "iStart");
            jceDis.Display(iCount, "iCount");
        }
    }
}

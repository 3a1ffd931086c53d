/*
 * Sends a UserId struct and an integer operation type as JCE tags 0 and 1; the code only carries
 * iOpType and gives its values no meaning.
 */
namespace ZENTERIX
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class CommitIssueReq : JceStruct
    {
        public UserId tUserId { get; set; }

        private int _iOpType;

        public int iOpType
        {
            get
            {
                return this._iOpType;
            }
            set
            {
                this._iOpType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // tUserId is nested under tag 0, and UserId's own WriteTo runs inside this call.
            _os.Write(this.tUserId, 0);
            _os.Write(this.iOpType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId)_is.Read<UserId>(this.tUserId, 0, false);
            this.iOpType = _is.Read(this.iOpType, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(this.tUserId, "tUserId");
            displayer.Display(this.iOpType, "iOpType");
        }
    }
}

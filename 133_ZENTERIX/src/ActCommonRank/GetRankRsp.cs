/*
 * Wraps a single RankInfo together with a result code, an end time and a status, encoded as JCE
 * tags 0 to 3. The nested RankInfo travels as a struct under tag 1, so its own WriteTo and
 * ReadFrom run inside this object's. Display hands it to the displayer along with the plain
 * fields.
 */
namespace ActCommonRank
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class GetRankRsp : JceStruct
    {
        private int _iRet;
        public int iRet
        {
            get
            {
                return this._iRet;
            }
            set
            {
                this._iRet = value;
            }
        }

        public RankInfo vRank { get; set; }

        private int _iEndTime;
        public int iEndTime
        {
            get
            {
                return this._iEndTime;
            }
            set
            {
                this._iEndTime = value;
            }
        }

        private int _iStatus;

        public int iStatus
        {
            get
            {
                return this._iStatus;
            }
            set
            {
                this._iStatus = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.vRank, 1);
            _os.Write(this.iEndTime, 2);
            _os.Write(this.iStatus, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            // Tag 1 must carry a RankInfo struct from the sender, since RankInfo.ReadFrom decodes
            // its inner tags 0 to 2; the result is cast back to RankInfo before assignment.
            this.vRank = (RankInfo)_is.Read<RankInfo>(this.vRank, 1, false);
            this.iEndTime = _is.Read(this.iEndTime, 2, false);
            this.iStatus = _is.Read(this.iStatus, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iRet, "iRet");
            displayer.Display<RankInfo>(this.vRank, "vRank");
            displayer.Display(this.iEndTime, "iEndTime");
            displayer.Display(this.iStatus, "iStatus");
        }
    }
}

/*
 * Carries a ranking reply holding two lists of RankItem entries, plus a result code, a total, a
 * rank id, an end time and a status, and moves it to and from the JCE wire format. WriteTo emits
 * each field under a fixed tag from 0 to 6, ReadFrom reads the same tags back in the same order,
 * and Display prints the fields by name. The tags, not the declaration order, tie a field to its
 * bytes. So WriteTo and ReadFrom must keep the same number for each field and match the peer's
 * definition.
 */
namespace ActCommonRank
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    /// <summary>
    /// Sequential layout only matters for interop marshalling; the JCE encoding below ignores it
    /// and relies on the tags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public sealed class GetRankPairRsp : JceStruct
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

        public List<ActCommonRank.RankItem> vPRank { get; set; }

        public List<ActCommonRank.RankItem> vURank { get; set; }

        private int _iTotal;
        public int iTotal
        {
            get
            {
                return this._iTotal;
            }
            set
            {
                this._iTotal = value;
            }
        }

        private int _iRankId;
        public int iRankId
        {
            get
            {
                return this._iRankId;
            }
            set
            {
                this._iRankId = value;
            }
        }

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
            _os.Write(this.vPRank, 1);
            _os.Write(this.vURank, 2);
            _os.Write(this.iTotal, 3);
            _os.Write(this.iRankId, 4);
            _os.Write(this.iEndTime, 5);
            _os.Write(this.iStatus, 6);
        }

        /// <summary>
        /// Every read is marked not required (false) and gets the field's current value as its
        /// fallback. A tag the sender left out therefore keeps whatever the object held before,
        /// which is 0 for the int fields on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            this.vPRank = (List<ActCommonRank.RankItem>)_is.Read<List<ActCommonRank.RankItem>>(this.vPRank, 1, false);
            this.vURank = (List<ActCommonRank.RankItem>)_is.Read<List<ActCommonRank.RankItem>>(this.vURank, 2, false);
            this.iTotal = _is.Read(this.iTotal, 3, false);
            this.iRankId = _is.Read(this.iRankId, 4, false);
            this.iEndTime = _is.Read(this.iEndTime, 5, false);
            this.iStatus = _is.Read(this.iStatus, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iRet, "iRet");
            displayer.Display<ActCommonRank.RankItem>(this.vPRank, "vPRank");
            displayer.Display<ActCommonRank.RankItem>(this.vURank, "vURank");
            displayer.Display(this.iTotal, "iTotal");
            displayer.Display(this.iRankId, "iRankId");
            displayer.Display(this.iEndTime, "iEndTime");
            displayer.Display(this.iStatus, "iStatus");
        }
    }
}

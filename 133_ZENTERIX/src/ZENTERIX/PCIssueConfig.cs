/*
 * Holds the PC side of an activity issue, encoded as JCE tags 0 to 7. Its fields are a status, an
 * icon page, a list of strings, a jump address, a hash, a rank id, an H5 material string and a
 * second status. ActIssueItem nests this struct under its tag 2. WriteTo and ReadFrom give each
 * field one tag in the same order, and Display prints fields by name in tag order.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class PCIssueConfig : JceStruct
    {
        private int _iSatus;

        public int iSatus
        {
            get
            {
                return this._iSatus;
            }
            set
            {
                this._iSatus = value;
            }
        }

        private int _iIconPage;

        public int iIconPage
        {
            get
            {
                return this._iIconPage;
            }
            set
            {
                this._iIconPage = value;
            }
        }

        /// <summary>
        /// vCommUrl is a list of strings with no initializer, so it stays null until it is
        /// assigned; it is the only collection field in this struct.
        /// </summary>
        public List<string> vCommUrl { get; set; }

        private string _sJumpUrl = "";

        public string sJumpUrl
        {
            get
            {
                return this._sJumpUrl;
            }
            set
            {
                this._sJumpUrl = value;
            }
        }

        private string _sHash = "";

        public string sHash
        {
            get
            {
                return this._sHash;
            }
            set
            {
                this._sHash = value;
            }
        }

        /// <summary>
        /// iRankId is an int, like the rank ids in the ActCommonRank structs, so a caller can copy
        /// it into GetRankReq.iRankId without conversion.
        /// </summary>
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

        private string _sH5Material = "";

        public string sH5Material
        {
            get
            {
                return this._sH5Material;
            }
            set
            {
                this._sH5Material = value;
            }
        }

        /// <summary>
        /// Tags 0 to 6 must stay aligned with ReadFrom and the peer.
        /// </summary>
        // The newer client's status, which 100's DIY activity list reads; the code gives no tag: the next one.
        public int iNewPCSatus { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSatus, 0);
            _os.Write(this.iIconPage, 1);
            _os.Write(this.vCommUrl, 2);
            _os.Write(this.sJumpUrl, 3, false);
            _os.Write(this.sHash, 4, false);
            _os.Write(this.iRankId, 5);
            _os.Write(this.sH5Material, 6, false);
            // iNewPCSatus goes out under tag 7, after sH5Material, and ReadFrom takes it back from
            // tag 7. Bytes from a sender that omits tag 7 leave it at its current value, which is
            // 0 on a new object.
            _os.Write(this.iNewPCSatus, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iSatus = _is.Read(this.iSatus, 0, false);
            this.iIconPage = _is.Read(this.iIconPage, 1, false);
            // The list read gets the current vCommUrl as its fallback, and the result is cast back
            // to List<string> before assignment.
            this.vCommUrl = (List<string>)_is.Read<List<string>>(this.vCommUrl, 2, false);
            this.sJumpUrl = _is.Read(this.sJumpUrl, 3, false);
            this.sHash = _is.Read(this.sHash, 4, false);
            this.iRankId = _is.Read(this.iRankId, 5, false);
            this.sH5Material = _is.Read(this.sH5Material, 6, false);
            this.iNewPCSatus = _is.Read(this.iNewPCSatus, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iSatus, "iSatus");
            displayer.Display(this.iIconPage, "iIconPage");
            displayer.Display<string>(this.vCommUrl, "vCommUrl");
            displayer.Display(this.sJumpUrl, "sJumpUrl");
            displayer.Display(this.sHash, "sHash");
            displayer.Display(this.iRankId, "iRankId");
            displayer.Display(this.sH5Material, "sH5Material");
        }
    }
}

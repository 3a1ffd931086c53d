/*
 * Holds the web side of an activity issue, encoded as JCE tags 0 to 6: a status, an icon page, a
 * native address, a position, a height, a width and a jump address. ActIssueItem nests this struct
 * under its tag 1. The status and icon page share names and tags 0 and 1 with PCIssueConfig. The
 * jump address sits at tag 6 here but at tag 3 there, so the two structs cannot be decoded as each
 * other.
 */
namespace ZENTERIX
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class WebIssueConfig : JceStruct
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
        /// The two string fields start as empty rather than null, so a fresh config writes empty
        /// strings under tags 2 and 6.
        /// </summary>
        private string _sNativeUrl = "";

        public string sNativeUrl
        {
            get
            {
                return this._sNativeUrl;
            }
            set
            {
                this._sNativeUrl = value;
            }
        }

        private int _iPos;

        public int iPos
        {
            get
            {
                return this._iPos;
            }
            set
            {
                this._iPos = value;
            }
        }

        /// <summary>
        /// iHeight and iWidth are plain ints with no range check; the code stores whatever the
        /// caller or the stream supplies, including zero or negative values.
        /// </summary>
        private int _iHeight;

        public int iHeight
        {
            get
            {
                return this._iHeight;
            }
            set
            {
                this._iHeight = value;
            }
        }

        private int _iWidth;

        public int iWidth
        {
            get
            {
                return this._iWidth;
            }
            set
            {
                this._iWidth = value;
            }
        }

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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iSatus, 0);
            _os.Write(this.iIconPage, 1);
            _os.Write(this.sNativeUrl, 2, false);
            _os.Write(this.iPos, 3);
            _os.Write(this.iHeight, 4);
            _os.Write(this.iWidth, 5);
            _os.Write(this.sJumpUrl, 6, false);
        }

        /// <summary>
        /// Reads run from tag 0 to 6 in write order, each not required and with the current value
        /// as fallback. A reused config that receives bytes without tag 3 keeps its earlier iPos.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSatus = _is.Read(this.iSatus, 0, false);
            this.iIconPage = _is.Read(this.iIconPage, 1, false);
            this.sNativeUrl = _is.Read(this.sNativeUrl, 2, false);
            this.iPos = _is.Read(this.iPos, 3, false);
            this.iHeight = _is.Read(this.iHeight, 4, false);
            this.iWidth = _is.Read(this.iWidth, 5, false);
            this.sJumpUrl = _is.Read(this.sJumpUrl, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.iSatus, "iSatus");
            displayer.Display(this.iIconPage, "iIconPage");
            displayer.Display(this.sNativeUrl, "sNativeUrl");
            displayer.Display(this.iPos, "iPos");
            displayer.Display(this.iHeight, "iHeight");
            displayer.Display(this.iWidth, "iWidth");
            displayer.Display(this.sJumpUrl, "sJumpUrl");
        }
    }
}

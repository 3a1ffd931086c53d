/*
 * Holds the display data for one activity entry, encoded as JCE tags 0 to 4: an activity name, an
 * entry icon, an entry name, a weight and bubble tip text. Only the weight is an integer.
 * ActIssueItem nests this struct under its tag 0, and WriteTo, ReadFrom and Display take the five
 * fields in the same order.
 */
namespace ZENTERIX
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class ActivityDIYInfo : JceStruct
    {
        /// <summary>
        /// The four string fields start as empty, so an instance built without setting them writes
        /// empty strings. ReadFrom falls back to empty only on a fresh object; a reused object
        /// keeps its old text for any tag that is absent.
        /// </summary>
        private string _sActName = "";

        public string sActName
        {
            get
            {
                return this._sActName;
            }
            set
            {
                this._sActName = value;
            }
        }

        private string _sEnterIcon = "";

        public string sEnterIcon
        {
            get
            {
                return this._sEnterIcon;
            }
            set
            {
                this._sEnterIcon = value;
            }
        }

        private string _sEnterName = "";

        public string sEnterName
        {
            get
            {
                return this._sEnterName;
            }
            set
            {
                this._sEnterName = value;
            }
        }

        private int _iWeight;

        public int iWeight
        {
            get
            {
                return this._iWeight;
            }
            set
            {
                this._iWeight = value;
            }
        }

        private string _sBubbleTips = "";

        public string sBubbleTips
        {
            get
            {
                return this._sBubbleTips;
            }
            set
            {
                this._sBubbleTips = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sActName, 0, false);
            _os.Write(this.sEnterIcon, 1, false);
            _os.Write(this.sEnterName, 2, false);
            _os.Write(this.iWeight, 3);
            _os.Write(this.sBubbleTips, 4, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sActName = _is.Read(this.sActName, 0, false);
            this.sEnterIcon = _is.Read(this.sEnterIcon, 1, false);
            this.sEnterName = _is.Read(this.sEnterName, 2, false);
            // iWeight sits at tag 3 between the strings; this code only carries the value and does
            // not sort or compare by it.
            this.iWeight = _is.Read(this.iWeight, 3, false);
            this.sBubbleTips = _is.Read(this.sBubbleTips, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.sActName, "sActName");
            displayer.Display(this.sEnterIcon, "sEnterIcon");
            displayer.Display(this.sEnterName, "sEnterName");
            displayer.Display(this.iWeight, "iWeight");
            displayer.Display(this.sBubbleTips, "sBubbleTips");
        }
    }
}

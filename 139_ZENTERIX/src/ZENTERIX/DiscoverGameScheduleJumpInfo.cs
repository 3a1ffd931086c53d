using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// All three values are plain ints at tags 0 to 2. A stream lacking a tag leaves the value at 0
    /// on a new instance.
    /// </summary>
    public sealed class DiscoverGameScheduleJumpInfo : JceStruct
    {
        public DiscoverGameScheduleJumpInfo()
        {
        }

        public int iMatchNoLiveJumpType
        {
            get
            {
                return this._iMatchNoLiveJumpType;
            }
            set
            {
                this._iMatchNoLiveJumpType = value;
            }
        }

        public int iMatchLiveJumpType
        {
            get
            {
                return this._iMatchLiveJumpType;
            }
            set
            {
                this._iMatchLiveJumpType = value;
            }
        }

        public int iMachRePlayJumpType
        {
            get
            {
                return this._iMachRePlayJumpType;
            }
            set
            {
                this._iMachRePlayJumpType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iMatchNoLiveJumpType, 0);
            _os.Write(this.iMatchLiveJumpType, 1);
            _os.Write(this.iMachRePlayJumpType, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iMatchNoLiveJumpType = _is.Read(this.iMatchNoLiveJumpType, 0, false);
            this.iMatchLiveJumpType = _is.Read(this.iMatchLiveJumpType, 1, false);
            this.iMachRePlayJumpType = _is.Read(this.iMachRePlayJumpType, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iMatchNoLiveJumpType, "iMatchNoLiveJumpType");
            jceDisplayer.Display(this.iMatchLiveJumpType, "iMatchLiveJumpType");
            jceDisplayer.Display(this.iMachRePlayJumpType, "iMachRePlayJumpType");
        }

        private int _iMatchNoLiveJumpType;

        private int _iMatchLiveJumpType;

        private int _iMachRePlayJumpType;
    }
}

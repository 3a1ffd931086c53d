/*
 * Carries a single mute-info string as a Jce struct at tag 0. ReadFrom keeps the current text when
 * tag 0 is absent.
 */
using Wup.Jce;

namespace QuaneRex
{
    public sealed class AIMuteInfo : JceStruct
    {
        public AIMuteInfo()
        {
        }

        public string sMuteInfo
        {
            get
            {
                return this._sMuteInfo;
            }
            set
            {
                this._sMuteInfo = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sMuteInfo, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMuteInfo = _is.Read(this.sMuteInfo, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.sMuteInfo, "sMuteInfo");
        }

        /// <summary>
        /// Starts as an empty string, so Display and WriteTo see empty text rather than null before
        /// anything is assigned.
        /// </summary>
        private string _sMuteInfo = "";
    }
}

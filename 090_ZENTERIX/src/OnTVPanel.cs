/*
 * Combines an int state, an award structure, a game record of type OnTVGameInfo and a further
 * optional block under tags 0 to 4. iIsDiy at tag 3 and tDiy at tag 4 sit side by side, but no
 * code here ties one to the other: both are written and read whatever the int's value.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVPanel : JceStruct
    {
        private int _iState;
        /// <summary>
        /// The explicit zero matches the default; _iState has no initializer and also starts at
        /// zero.
        /// </summary>
        private int _iIsDiy = 0;
        public int iState
        {
            get { return _iState; }
            set { _iState = value; }
        }
        /// <summary>
        /// Auto-properties for nested structs start null.
        /// </summary>
        public OnTVAwardInfo tAward { get; set; }
        public OnTVGameInfo tInfo { get; set; }
        public int iIsDiy
        {
            get { return _iIsDiy; }
            set { _iIsDiy = value; }
        }
        public OnTVCfgDiy tDiy { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iState, 0);
            _os.Write(tAward, 1);
            _os.Write(tInfo, 2);
            _os.Write(iIsDiy, 3);
            _os.Write(tDiy, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iState = _is.Read(iState, 0, false);
            tAward = _is.Read<OnTVAwardInfo>(tAward, 1, false);
            tInfo = _is.Read<OnTVGameInfo>(tInfo, 2, false);
            iIsDiy = _is.Read(iIsDiy, 3, false);
            tDiy = _is.Read<OnTVCfgDiy>(tDiy, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iState, "iState");
            _ds.Display<OnTVAwardInfo>(tAward, "tAward");
            _ds.Display<OnTVGameInfo>(tInfo, "tInfo");
            _ds.Display(iIsDiy, "iIsDiy");
            _ds.Display<OnTVCfgDiy>(tDiy, "tDiy");
        }
    }
}

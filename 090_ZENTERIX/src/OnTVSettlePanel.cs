/*
 * Pairs an int iRet at tag 0 with a game record of type OnTVGameInfo at tag 1; OnTVPanel carries
 * the same nested type at tag 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVSettlePanel : JceStruct
    {
        private int _iRet;
        public int iRet
        {
            get { return _iRet; }
            set { _iRet = value; }
        }
        /// <summary>
        /// Null until it is assigned or read.
        /// </summary>
        public OnTVGameInfo tGameInfo { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRet, 0);
            _os.Write(tGameInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRet = _is.Read(iRet, 0, false);
            tGameInfo = _is.Read<OnTVGameInfo>(tGameInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
            _ds.Display<OnTVGameInfo>(tGameInfo, "tGameInfo");
        }
    }
}

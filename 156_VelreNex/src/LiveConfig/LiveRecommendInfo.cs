/*
 * Holds one entry of a recommendation response: an integer type, a LiveBase.GameInfoCommon, a logo
 * string, a list of RecommendProfileInfo, a list of LiveBase.LiveListCommon and an integer total.
 * WriteTo and ReadFrom map these to tags 0 through 5 in declaration order, and Display prints them
 * in the same order.
 */
namespace LiveConfig
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class LiveRecommendInfo : JceStruct
    {
        public LiveRecommendInfo()
        {
        }

        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        public LiveBase.GameInfoCommon tGame { get; set; }

        public string sLogo
        {
            get
            {
                return _sLogo;
            }
            set
            {
                _sLogo = value;
            }
        }

        public List<RecommendProfileInfo> vProfile { get; set; }

        public List<LiveBase.LiveListCommon> vLive { get; set; }

        public int iTotal
        {
            get
            {
                return _iTotal;
            }
            set
            {
                _iTotal = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            // This tag order defines the encoded layout; vProfile at tag 3 nests
            // RecommendProfileInfo records, each of which carries its own tags 0 and 1.
            _os.Write(iType, 0);
            _os.Write(tGame, 1);
            _os.Write(sLogo, 2, false);
            _os.Write(vProfile, 3);
            _os.Write(vLive, 4);
            _os.Write(iTotal, 5);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            iType = _is.Read(iType, 0, false);
            // tGame, vProfile and vLive have no initializer and start null, while the value and
            // string fields hand in the defaults set below.
            tGame = (LiveBase.GameInfoCommon) _is.Read(tGame, 1, false);
            sLogo = _is.Read(sLogo, 2, false);
            vProfile = (List<RecommendProfileInfo>) _is.Read(vProfile, 3, false);
            vLive = (List<LiveBase.LiveListCommon>) _is.Read(vLive, 4, false);
            iTotal = _is.Read(iTotal, 5, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(tGame, "tGame");
            _ds.Display(sLogo, "sLogo");
            _ds.Display(vProfile, "vProfile");
            _ds.Display(vLive, "vLive");
            _ds.Display(iTotal, "iTotal");
        }

        /// <summary>
        /// iType starts at 1 rather than 0 and sLogo at an empty string, so a new instance that
        /// never sets them still writes 1 at tag 0 and an empty string at tag 2.
        /// </summary>
        private int _iType = 1;
        private string _sLogo = "";
        private int _iTotal;
    }
}

/*
 * Jce record that nests a GiftInventPrizeUserInfo under tag 0 beside an integer time under tag 1
 * and a string under tag 2; it appears in both GiftInventCatchInfo and GiftInventGetPanelInfoRsp
 * as tBigAwardRemainTimeInfo.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GiftInventBigAwardRemainTimeInfo : JceStruct
    {

        /// <summary>
        /// An auto-property with no initializer, so it starts null on a new instance; callers fill
        /// it before writing.
        /// </summary>
        public GiftInventPrizeUserInfo tPrizeUserInfo { get; set; }

        private int _iTime = 0;
        public int iTime
        {
            get
            {
                return _iTime;
            }
            set
            {
                _iTime = value;
            }
        }

        private string _sBigAwardPrizeIcoUrl = "";
        public string sBigAwardPrizeIcoUrl
        {
            get
            {
                return _sBigAwardPrizeIcoUrl;
            }
            set
            {
                _sBigAwardPrizeIcoUrl = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tPrizeUserInfo, 0);
            _os.Write(iTime, 1);
            _os.Write(sBigAwardPrizeIcoUrl, 2);
        }

        /// <summary>
        /// The nested struct is read with the same tag 0 used by WriteTo and cast back from the
        /// object Read returns; the two scalars follow at tags 1 and 2.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tPrizeUserInfo = (GiftInventPrizeUserInfo)_is.Read(tPrizeUserInfo, 0, false);
            iTime = _is.Read(iTime, 1, false);
            sBigAwardPrizeIcoUrl = _is.Read(sBigAwardPrizeIcoUrl, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tPrizeUserInfo, "tPrizeUserInfo");
            _ds.Display(iTime, "iTime");
            _ds.Display(sBigAwardPrizeIcoUrl, "sBigAwardPrizeIcoUrl");
        }
    }
}

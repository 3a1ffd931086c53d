/*
 * Pairs a LiveBase.ProfileInfoCommon at tag 0 with an integer iIsOnLive at tag 1, and serves as
 * the element type of LiveRecommendInfo.vProfile.
 */
namespace LiveConfig
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class RecommendProfileInfo : JceStruct
    {
        public RecommendProfileInfo()
        {
        }

        public LiveBase.ProfileInfoCommon tProfile { get; set; }

        public int iIsOnLive
        {
            get
            {
                return _iIsOnLive;
            }
            set
            {
                _iIsOnLive = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(tProfile, 0);
            _os.Write(iIsOnLive, 1);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // tProfile starts null and the cast expects the stream to yield a
            // LiveBase.ProfileInfoCommon at tag 0; iIsOnLive is read at tag 1 with its current
            // value, 0 on a new instance, handed in.
            tProfile = (LiveBase.ProfileInfoCommon) _is.Read(tProfile, 0, false);
            iIsOnLive = _is.Read(iIsOnLive, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tProfile, "tProfile");
            _ds.Display(iIsOnLive, "iIsOnLive");
        }

        private int _iIsOnLive;
    }
}

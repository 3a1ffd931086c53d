/*
 * Pairs a context string at tag 0 with a nested VodVideoInfo at tag 1 for Jce transfer. ReadFrom
 * and WriteTo must use matching tags in the same order.
 */
namespace VelreNex.WelriVo
{
    internal class PlayMatchVod : Wup.Jce.JceStruct
    {
        private string _sContext = "";
        private VodVideoInfo _tVodInfo;

        public string sContext
        {
            get { return _sContext; }
            set { _sContext = value; }
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sContext = _is.Read(sContext, 0, false);
            // tVodInfo starts as null, so null is what gets passed as the prior value here. The
            // cast turns the result of Read<VodVideoInfo> back into the field's type.
            tVodInfo = (VodVideoInfo)_is.Read<VodVideoInfo>(tVodInfo, 1, false);
        }

        public VodVideoInfo tVodInfo
        {
            get { return _tVodInfo; }
            set { _tVodInfo = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sContext, 0, false);
            _os.Write((Wup.Jce.JceStruct)tVodInfo, 1);
        }
    }
}

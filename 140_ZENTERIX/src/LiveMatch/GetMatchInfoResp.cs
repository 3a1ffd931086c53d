/*
 * Holds a response's CacheInfo, a data-type int and a MatchInfo, written under Jce tags 0, 1 and
 * 3, read back from the same tags and printed by name in Display.
 */
using System.Text;
using Wup.Jce;

#nullable disable

namespace LiveMatch
{
    public sealed class GetMatchInfoResp : JceStruct
    {
        public LiveBase.CacheInfo tCacheInfo { get; set; }

        /// <summary>
        /// Defaults to 0, unlike the request's iDataType which defaults to 1, so a reply lacking
        /// tag 1 reads as 0.
        /// </summary>
        private int _iDataType = 0;

        public int iDataType
        {
            get { return _iDataType; }
            set { _iDataType = value; }
        }

        public MatchInfo tMatch { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tCacheInfo, 0);
            _os.Write(iDataType, 1);
            // The MatchInfo goes under tag 3, and ReadFrom reads it from tag 3 as well.
            _os.Write(tMatch, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tCacheInfo = (LiveBase.CacheInfo)_is.Read(tCacheInfo, 0, false);
            iDataType = _is.Read(iDataType, 1, false);
            tMatch = (MatchInfo)_is.Read(tMatch, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tCacheInfo, "tCacheInfo");
            _ds.Display(this.iDataType, "iDataType");
            _ds.Display(this.tMatch, "tMatch");
        }
    }
}

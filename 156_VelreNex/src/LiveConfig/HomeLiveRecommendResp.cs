/*
 * Response record that pairs a CacheInfo at tag 0 with a list of LiveRecommendInfo entries at tag
 * 1, both of which are records defined alongside this one with their own WriteTo and ReadFrom.
 */
namespace LiveConfig
{
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class HomeLiveRecommendResp : JceStruct
    {
        public HomeLiveRecommendResp()
        {
        }

        public CacheInfo tCacheInfo { get; set; }

        public List<LiveRecommendInfo> vLive { get; set; }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(tCacheInfo, 0);
            _os.Write(vLive, 1);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // Both properties start null on a new instance, and the casts assume the stream
            // returns a CacheInfo for tag 0 and a List<LiveRecommendInfo> for tag 1.
            tCacheInfo = (CacheInfo) _is.Read(tCacheInfo, 0, false);
            vLive = (List<LiveRecommendInfo>) _is.Read(vLive, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tCacheInfo, "tCacheInfo");
            _ds.Display(vLive, "vLive");
        }
    }
}

/*
 * Jce message structs for the start, stop and state notices of watching together; each writes its
 * fields in tag order and reads them back by the same tags, so the tags have to match on both
 * sides.
 */
namespace NORVETOR.WatchWithChattingComponent.Taf.Business
{
    using Wup.Jce;

    /// <summary>
    /// 开始一起追剧通知
    /// </summary>
    public class StartWatchNotice : JceStruct
    {
        public long lPresenterUid { get; set; }

        public string sMovieName { get; set; } = "";

        /// <summary>
        /// Tag 0 carries the presenter uid and tag 1 the movie name; ReadFrom uses the same
        /// numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(sMovieName, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read receives the property's current value, which it falls back to if the tag
            // is absent, because the fields are read as not required.
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            sMovieName = _is.Read(sMovieName, 1, false);
        }

    }

    /// <summary>
    /// 停止一起追剧通知
    /// </summary>
    public class StopWatchNotice : JceStruct
    {
        public long lPresenterUid { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
        }
    }

    /// <summary>
    /// 一起追剧状态通知
    /// </summary>
    public class WatchingStateNotice : JceStruct
    {
        /// <summary>
        /// 正在一起追剧
        /// </summary>
        public bool bWatching { get; set; }

        /// <summary>
        /// 主播ID
        /// </summary>
        public long lPresenterUid { get; set; }

        /// <summary>
        /// 影片名
        /// </summary>
        public string sMovieName { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            // Here tags 0 to 2 hold state, presenter uid and movie name, so the uid is at tag 1,
            // not tag 0 as in the other two structs.
            _os.Write(bWatching, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(sMovieName, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bWatching = _is.Read(bWatching, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            sMovieName = _is.Read(sMovieName, 2, false);
        }
    }

}

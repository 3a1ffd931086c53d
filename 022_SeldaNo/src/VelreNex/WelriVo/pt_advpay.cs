/*
 * Declares the JCE structs for paid video playback: a request for video URLs, a message that shows
 * the pay view for one video, and a single on-demand item with its stream list. Each struct reads
 * and writes the same fields under matching tag numbers.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// lPid is on tag 0, followed by two strings and a map from long ids to titles on tag 3. The
    /// map starts null.
    /// </summary>
    public class ReqPayVideoUrlList : JceStruct
    {
        public long lPid { get; set; }
        public string sVideoTitle { get; set; } = "";
        public string sPaymentPackageId { get; set; } = "";
        public Dictionary<long, string> mpVid2Title { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            this.sVideoTitle = (string)_is.Read(this.sVideoTitle, 1, false);
            this.sPaymentPackageId = (string)_is.Read(this.sPaymentPackageId, 2, false);
            this.mpVid2Title = (Dictionary<long, string>)_is.Read(this.mpVid2Title, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sVideoTitle, 1, false);
            _os.Write(sPaymentPackageId, 2, false);
            _os.Write(mpVid2Title, 3);
        }
    }

    /// <summary>
    /// The property order differs from the tag order: lVid is tag 1 and sPaymentPackageId is tag 2.
    /// The tags, not the declaration order, decide the position in the stream.
    /// </summary>
    public sealed class ShowPayVideoView : JceStruct
    {
        public string sVideoTitle { get; set; } = "";
        public string sPaymentPackageId { get; set; } = "";
        public long lVid { get; set; }
        /// <summary>
        /// Starts null until tag 3 is read.
        /// </summary>
        public VideoViewLimitInfo tVideoLimitInfo { get; set; } = null;
        public Dictionary<long, string> mpVid2Title { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sVideoTitle = (string)_is.Read(this.sVideoTitle, 0, false);
            this.lVid = _is.Read(lVid, 1, false);
            this.sPaymentPackageId = (string)_is.Read(this.sPaymentPackageId, 2, false);
            this.tVideoLimitInfo = (VideoViewLimitInfo)_is.Read(this.tVideoLimitInfo, 3, false);
            this.mpVid2Title = (Dictionary<long, string>)_is.Read(this.mpVid2Title, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sVideoTitle, 0, false);
            _os.Write(lVid, 1);
            _os.Write(sPaymentPackageId, 2, false);
            _os.Write(tVideoLimitInfo, 3);
            _os.Write(mpVid2Title, 4);
        }
    }

    /// <summary>
    /// One playable entry: a URL, a line index, a title, a list of streams and a video id on tags 0
    /// through 4.
    /// </summary>
    public sealed class VodItem : JceStruct
    {
        public string sUrl { get; set; } = "";
        public int LineIndex { get; set; }
        public string sVideoTitle { get; set; } = "";
        /// <summary>
        /// Starts as an empty list, not null, before ReadFrom replaces it with the list read from
        /// tag 3.
        /// </summary>
        public List<VodPlayerStreamInfo> vVodStreams { get; set; } = new List<VodPlayerStreamInfo>();
        public long lVid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sUrl = (string)_is.Read(sUrl, 0, false);
            this.LineIndex = _is.Read(LineIndex, 1, false);
            this.sVideoTitle = (string)_is.Read(sVideoTitle, 2, false);
            this.vVodStreams = (List<VodPlayerStreamInfo>)_is.Read(this.vVodStreams, 3, false);
            this.lVid = _is.Read(lVid, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, false);
            _os.Write(LineIndex, 1);
            _os.Write(sVideoTitle, 2, false);
            _os.Write(vVodStreams, 3);
            _os.Write(lVid, 4);
        }
    }
}

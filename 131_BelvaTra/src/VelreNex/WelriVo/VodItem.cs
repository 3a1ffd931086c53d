/*
 * A Jce struct describes one on-demand video entry under tags 0 to 4: its URL, a line index, a
 * title, the list of VodPlayerStreamInfo qualities, and the video id. ReadFrom and WriteTo give
 * each field the same tag.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public sealed class VodItem : JceStruct
    {
        public string sUrl { get; set; } = "";

        public int LineIndex { get; set; }

        /// <summary>
        /// 视频标题，用于清晰度列表中的title
        /// </summary>
        public string sVideoTitle { get; set; } = "";

        /// <summary>
        /// 视频清晰度数组，为空则不支持多清晰度切换摁钮。
        /// </summary>
        public List<VodPlayerStreamInfo> vVodStreams { get; set; } = new List<VodPlayerStreamInfo>();

        /// <summary>
        /// 当前视频id
        /// </summary>
        public long lVid { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            LineIndex = _is.Read(LineIndex, 1, false);
            sVideoTitle = _is.Read(sVideoTitle, 2, false);
            vVodStreams = (List<VodPlayerStreamInfo>)_is.Read(vVodStreams, 3, false);
            lVid = _is.Read(lVid, 4, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0, false);
            _os.Write(LineIndex, 1);
            _os.Write(sVideoTitle, 2, false);
            _os.Write(vVodStreams, 3);
            _os.Write(lVid, 4);
        }
    };
}

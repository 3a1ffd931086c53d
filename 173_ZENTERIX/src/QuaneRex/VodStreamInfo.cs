/*
 * Describes one bitrate variant of an on-demand video as a Jce struct: the format, the URLs, the
 * inline m3u8 text, the first-segment hints, the bitrate, the codec and a free-form map. WriteTo
 * and ReadFrom use the same tag numbers 0 to 7 in the same order, so a value written by one can be
 * read back by the other. Display dumps the same fields by name for logging.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace QuaneRex
{
    /// <summary>
    /// 一个码率对应的视频信息.
    /// </summary>
    public sealed class VodStreamInfo : JceStruct
    {
        /// <summary>
        /// 格式.<br />
        /// mp4, flv, hls.<br />
        /// (1) mp4: 定长mp4.<br />
        /// 对应的code: 48-148 148-248 248-348 348-448 448-548 548-648 648-748 748-848 848-948 948-1048 1048-1148 1148-1248 1248-1348 1348-1448 1448-1548 1548-1648 1648-1748<br />
        /// (2) flv: 不定长flv.<br />
        /// 对应的code: 10-110 110-210 210-310 310-410 410-510 510-610 610-710 710-810 810-910 910-1010 1010-1110 1110-1210 1210-1310 1310-1410 1410-1510 1510-1610 1610-1710<br />
        /// mp4和flv是可以进行拖拽的.<br />
        /// (3) ssmp4: 变速mp4, 变速转码视频.<br />
        /// 对应的code: 12-122 122-222 222-322 322-422 422-522 522-622 622-722 722-822 822-922 922-1022 1022-1122 1122-1222 1222-1322 1322-1422 1422-1522 1522-1622 1622-1722<br />
        /// (4) hls: m3u8 <br />
        /// 对应的code: 18-118 118-218 218-318 318-418 418-518 518-618 618-718 718-818 818-918 918-1018 1018-1118 1118-1218 1218-1318 1318-1418 1418-1518 1518-1618 1618-1718<br />
        /// hls - fmp4, 封装格式是fmp4, 加密方式是selfdefine的.<br />
        /// 对应的code: 14-114 114-214 214-314 314-414 414-514 514-614 614-714 714-814 814-914 914-1014 1014-1114 1114-1214 1214-1314 1314-1414 1414-1514 1514-1614 1614-1714<br />
        /// </summary>
        public string sFormat
        {
            get => _sFormat;
            set => _sFormat = value;
        }

        /// <summary>
        /// url <br />
        /// sFormat = mp4或者flv时, 这里url是全文件下载地址<br />
        /// sFormat = ssmp4时, 这里的url是转码过的视频下载地址<br />
        /// sFormat = hls时, 这里的url是media playlist url, 不包含分片的长度数据.<br />
        /// </summary>
        public string sUrl
        {
            get => _sUrl;
            set => _sUrl = value;
        }

        /// <summary>
        /// m3u8数据. 点播回源返回的m3u8数据.
        /// </summary>
        public string sM3u8
        {
            get => _sM3u8;
            set => _sM3u8 = value;
        }

        /// <summary>
        /// 第一个ts的url.<br />
        /// sFormat = hls时独有.<br />
        /// 由于hls, 首片默认下载ts总是先请求的, 所以有了它可以减少播放耗时.
        /// </summary>
        public string sTs1Url
        {
            get => _sTs1Url;
            set => _sTs1Url = value;
        }

        /// <summary>
        /// 第一个ts的url的上次offset.<br />
        /// 预加载首片的获取ts的base64.
        /// </summary>
        public string sTs1Offset
        {
            get => _sTs1Offset;
            set => _sTs1Offset = value;
        }

        /// <summary>
        /// 码率.
        /// </summary>
        public int iBitrate
        {
            get => _iBitrate;
            set => _iBitrate = value;
        }

        /// <summary>
        /// 视频的方式. 1: h265兼容264方式 2: h265 raw 方式
        /// </summary>
        public string codec
        {
            get => _codec;
            set => _codec = value;
        }

        /// <summary>
        /// 扩展字段(为后续保留)
        /// </summary>
        public Dictionary<string, string> extParam
        {
            // This is an auto-property with no initializer, so it stays null until assigned or
            // read from a stream, while every string field below starts as "".
            set;
            get;
        }

        /// <summary>
        /// The tag numbers are the wire identity of each field: renumbering or reordering them here
        /// without changing ReadFrom identically breaks compatibility with the peer that decodes
        /// this struct.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFormat, 0, true);
            _os.Write(this.sUrl, 1, true);
            _os.Write(this.sM3u8, 2, true);
            _os.Write(this.sTs1Url, 3, true);
            _os.Write(this.sTs1Offset, 4, true);
            // The bitrate is an int, so it is written with the two-argument overload, unlike the
            // string fields.
            _os.Write(this.iBitrate, 5);
            _os.Write(this.codec, 6, true);
            // The map goes out as tag 7, and ReadFrom expects the same tag.
            _os.Write(this.extParam, 7);
        }

        /// <summary>
        /// Every read passes false for the required flag, so a tag missing from the stream is not
        /// treated as an error; the current property value is passed in alongside it.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sFormat = _is.Read(this.sFormat, 0, false);
            this.sUrl = _is.Read(this.sUrl, 1, false);
            this.sM3u8 = _is.Read(this.sM3u8, 2, false);
            this.sTs1Url = _is.Read(this.sTs1Url, 3, false);
            this.sTs1Offset = _is.Read(this.sTs1Offset, 4, false);
            this.iBitrate = _is.Read(this.iBitrate, 5, false);
            this.codec = _is.Read(this.codec, 6, false);
            // The stream returns the map as an object, so it is cast back to the dictionary type
            // of the property.
            this.extParam = (Dictionary<string, string>)_is.Read(this.extParam, 7, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFormat, "sFormat");
            _ds.Display(this.sUrl, "sUrl");
            _ds.Display(this.sM3u8, "sM3u8");
            _ds.Display(this.sTs1Url, "sTs1Url");
            _ds.Display(this.sTs1Offset, "sTs1Offset");
            _ds.Display(this.iBitrate, "iBitrate");
            _ds.Display(this.codec, "codec");
            _ds.Display(this.extParam, "extParam");
        }

        /// <summary>
        /// These backing fields start as "" and 0, so a freshly constructed struct writes empty
        /// strings and a zero bitrate rather than nulls.
        /// </summary>
        string _sFormat = "";
        string _sUrl = "";
        string _sM3u8 = "";
        string _sTs1Url = "";
        string _sTs1Offset = "";
        int _iBitrate = 0;
        string _codec = "";
    }
}

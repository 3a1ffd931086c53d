/*
 * Describes one stream as a Jce struct, and SdkProcessStartParam carries a list of these under its
 * tag 6. The fields cover the stream URL and IP list, code rate, line, stream type, a window
 * value, a render flag, volume, and per-stream identity and token data. WriteTo and ReadFrom map
 * these fields to tags 0 through 13, and the two methods must list the same tags.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class StreamInfo : JceStruct
    {
        public long lPid { get; set; }
        public string sStreamUrl { get; set; } = "";
        public string sIpList { get; set; } = "";
        public int iCodeRate { get; set; }
        public int iLineId { get; set; }
        public int iStreamType { get; set; }
        public long hwnd { get; set; }
        public bool bUserSdkRender { get; set; } = true;   // sdk是否要渲染
        /// <summary>
        /// Callers keep the stated range, because WriteTo sends the stored number under tag 8
        /// unchanged.
        /// </summary>
        public int volume { get; set; } = 100;              // 0 ~ 100
        /// <summary>
        /// SdkProcessStartParam also has uid, sid, token and tokenType fields, but each stream
        /// carries its own copies at tags 9 to 12, and nothing here copies values between the two.
        /// </summary>
        public long uid { get; set; }
        public long sid { get; set; }
        public string token { get; set; } = "";
        public int tokenType { get; set; }
        public bool isMainView { get; set; }

        /// <summary>
        /// Write order follows tag numbers, not declaration order: sStreamUrl is declared second
        /// but goes out as tag 4, after the three integer fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.iCodeRate, 1);
            _os.Write(this.iLineId, 2);
            _os.Write(this.iStreamType, 3);
            _os.Write(this.sStreamUrl, 4, false);
            _os.Write(this.sIpList, 5, false);
            _os.Write(this.hwnd, 6);
            _os.Write(this.bUserSdkRender, 7);
            _os.Write(this.volume, 8);
            _os.Write(this.uid, 9);
            _os.Write(this.sid, 10);
            _os.Write(this.token, 11, false);
            _os.Write(this.tokenType, 12);
            _os.Write(this.isMainView, 13);

        }

        /// <summary>
        /// All tags are optional here, so on a new object the defaults true for tag 7 and 100 for
        /// tag 8 remain when the sender omits them.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.iCodeRate = _is.Read(this.iCodeRate, 1, false);
            this.iLineId = _is.Read(this.iLineId, 2, false);
            this.iStreamType = _is.Read(this.iStreamType, 3, false);
            this.sStreamUrl = _is.Read(this.sStreamUrl, 4, false);
            this.sIpList = _is.Read(this.sIpList, 5, false);
            this.hwnd = _is.Read(this.hwnd, 6, false);
            this.bUserSdkRender = _is.Read(this.bUserSdkRender, 7, false);
            this.volume = _is.Read(this.volume, 8, false);
            this.uid = _is.Read(this.uid, 9, false);
            this.sid = _is.Read(this.sid, 10, false);
            this.token = _is.Read(this.token, 11, false);
            this.tokenType = _is.Read(this.tokenType, 12, false);
            this.isMainView = _is.Read(this.isMainView, 13, false);
        }
    }
}

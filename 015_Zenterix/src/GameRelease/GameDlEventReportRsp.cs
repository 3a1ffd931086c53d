/*
 * Response to a download event report that only wraps a GameCeterResponse result header under tag
 * 0.
 */
using System.Text;

using Wup.Jce;

namespace GameRelease
{
    // struct
    public sealed class GameDlEventReportRsp : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null unless set or decoded, so check it before reading response.res or response.msg.
        /// </summary>
        public global::GameRelease.GameCeterResponse response { get; set; } = null;
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.response, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.response = (GameCeterResponse)_is.Read(this.response, 0, false);
        }

        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            global::Wup.Jce.JceDisplayer d = new global::Wup.Jce.JceDisplayer(_os, _level);
            d.Display(this.response, "response");
        }

    }

}

/*
 * Describes one stream as nine Jce fields under tags 0 through 8. StartPlay nests one instance
 * directly, and SdkProcessStartParam carries instances inside its stream list.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class StreamInfo : JceStruct
    {
        public long lPid { get; set; }

        public int iCodeRate { get; set; }

        public int iLineId { get; set; }

        public int iStreamType { get; set; }

        public string sStreamUrl { get; set; } = "";

        public string sIpList { get; set; } = "";

        public long hwnd { get; set; }

        /// <summary>
        /// bUserSdkRender defaults to true and volume to 100, so a newly built instance sends those
        /// values unless a caller changes them.
        /// </summary>
        public bool bUserSdkRender { get; set; } = true;

        public int volume { get; set; } = 100;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iCodeRate, 1);
            _os.Write(iLineId, 2);
            _os.Write(iStreamType, 3);
            _os.Write(sStreamUrl, 4, false);
            _os.Write(sIpList, 5, false);
            _os.Write(hwnd, 6);
            _os.Write(bUserSdkRender, 7);
            _os.Write(volume, 8);
        }

        /// <summary>
        /// Each Read passes the field's current value with the required flag off; tag numbers here
        /// must match WriteTo exactly, or fields decode incorrectly.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iCodeRate = _is.Read(iCodeRate, 1, false);
            iLineId = _is.Read(iLineId, 2, false);
            iStreamType = _is.Read(iStreamType, 3, false);
            sStreamUrl = _is.Read(sStreamUrl, 4, false);
            sIpList = _is.Read(sIpList, 5, false);
            hwnd = _is.Read(hwnd, 6, false);
            bUserSdkRender = _is.Read(bUserSdkRender, 7, false);
            volume = _is.Read(volume, 8, false);
        }
    }
}

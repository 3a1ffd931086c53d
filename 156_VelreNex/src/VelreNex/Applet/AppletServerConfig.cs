/*
 * Server configuration made of a minimum-level int and a list of PopupConfigInfo entries.
 * AppletServerConfig nests each PopupConfigInfo as a list element at tag 1, and each entry
 * serializes its own two ints at tags 0 and 1.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    //弹窗配置
    public class PopupConfigInfo : JceStruct
    {
        public int iResolution { get; set; }   //目标分辨率 推荐360*640  720*1280
        public int iOneFrameMs { get; set; }   //一帧时间 毫秒

        public override void ReadFrom(JceInputStream _is)
        {
            iResolution = _is.Read(iResolution, 0, false);
            iOneFrameMs = _is.Read(iOneFrameMs, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iResolution, 0);
            _os.Write(iOneFrameMs, 1);
        }
    }

    public class AppletServerConfig : JceStruct
    {
        public int iSyncWindowMinLevel { get; set; }
        /// <summary>
        /// Starts as an empty list, so WriteTo does not receive null for tag 1 on a fresh instance.
        /// ReadFrom replaces it with the list that Read returns.
        /// </summary>
        public List<PopupConfigInfo> vPopupConfig { get; set; } = new List<PopupConfigInfo>();

        public override void ReadFrom(JceInputStream _is)
        {
            iSyncWindowMinLevel = _is.Read(iSyncWindowMinLevel, 0, false);
            vPopupConfig = (List<PopupConfigInfo>)_is.Read(vPopupConfig, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSyncWindowMinLevel, 0);
            // The cast to object routes the list through the general Write overload.
            _os.Write((object)vPopupConfig, 1);
        }
    }

}

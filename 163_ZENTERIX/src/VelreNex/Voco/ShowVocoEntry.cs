/*
 * Controls an entry's visibility and labels. It holds a show flag, three tab names for the
 * audience, presenter and live-room sides, and a separate live-room show flag, serialized under
 * tags 0 to 4 in that order.
 */
using Wup.Jce;
namespace VelreNex.Voco
{
    public class ShowVocoEntry : JceStruct
    {
        /// <summary>
        /// 显示/隐藏 vdoec 入口
        /// </summary>
        public bool bShow { get; set; }
        /// <summary>
        /// 观众可视侧入口名称
        /// </summary>
        public string AudienceTabName{ get; set; }
        /// <summary>
        /// 主播可视侧入口名称
        /// </summary>
        public string AnchorTabName { get; set; }
        /// <summary>
        /// 开播直播间入口名称
        /// </summary>
        public string LiveRoomTabName { get; set; }
        /// <summary>
        /// bLiveRoomShow is a separate flag at tag 4, read and written after the three names. It is
        /// independent of bShow at tag 0.
        /// </summary>
        public bool bLiveRoomShow { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            this.bShow = _is.Read(this.bShow, 0, false);
            // The three names have no initializer, so they stay null when their tags are absent.
            this.AudienceTabName = _is.Read(this.AudienceTabName, 1, false);
            this.AnchorTabName = _is.Read(this.AnchorTabName, 2, false);
            this.LiveRoomTabName = _is.Read(this.LiveRoomTabName, 3, false);
            this.bLiveRoomShow = _is.Read(this.bLiveRoomShow, 4, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bShow, 0);
            _os.Write(this.AudienceTabName, 1, true);
            _os.Write(this.AnchorTabName, 2, true);
            _os.Write(this.LiveRoomTabName, 3, true);
            _os.Write(this.bLiveRoomShow, 4);
        }
    }
}

/*
 * Declares three JCE messages for the game center: an install-state change with package name,
 * state and progress, a show or hide flag, and an ad descriptor with URLs, display type and size.
 * Every type writes its properties under fixed tags and reads them back with the required flag
 * false, so absent tags keep the current values.
 */
using Wup.Jce;

namespace VelreNex.GameStation
{
    /// <summary>
    /// 游戏安装状态改变
    /// </summary>
    public class GameStateChanged : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // sPackageName has no initializer, so a message without tag 0 leaves it null on a
            // fresh instance.
            sPackageName = _is.Read(sPackageName, 0, false);
            // The enum crosses the wire as an int. The cast back to GameState accepts any int,
            // including values that have no named member.
            eGameState = (GameState)_is.Read((int)(eGameState), 1, false);
            // Progress is read as a float from tag 2 and stored as received.
            fDownloadProgress = _is.Read(fDownloadProgress, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPackageName, 0, true);
            _os.Write((int)this.eGameState, 1);
            _os.Write(this.fDownloadProgress, 2);
        }

        /// <summary>
        /// 游戏安装包名。如果为空，则为用户手动搜索游戏安装的特例。
        /// </summary>
        public string sPackageName { get; set; }

        /// <summary>
        /// <see cref="VelreNex.GameStation.GameState"/>
        /// </summary>
        public GameState eGameState { get; set; }

        /// <summary>
        /// 游戏安装进度，最大值1；如果小于0赋值为0，如果大于1赋值为1
        /// </summary>
        public float fDownloadProgress { get; set; }
    }
    /// <summary>
    /// 显示游戏中心
    /// </summary>
    public class ShowGameCenter : JceStruct
    {
        /// <summary>
        /// 是否显示游戏中心，true显示，false隐藏
        /// </summary>
        public bool bShow { get; set; } = true;

        /// <summary>
        /// bShow starts true, so a message that lacks tag 0 decodes as a request to show.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bShow, 0);
        }
    }
    /// <summary>
    /// 游戏中心打开的时候iShowType默认展示为图片，并可切换为视频。
    /// </summary>
    public class GsAdShow : JceStruct
    {
        /// <summary>
        /// url列表——图片或者视频的url 有多个用分号分割
        /// </summary>
        public string sUrls { get; set; } = "";

        /// <summary>
        /// 广告类型，默认1-图片，2-视频
        /// </summary>
        public int iShowType { get; set; }

        /// <summary>
        /// 广告宽度
        /// </summary>
        public int iWidth { get; set; }

        /// <summary>
        /// 广告高度
        /// </summary>
        public int iHeight { get; set; }

        /// <summary>
        /// sUrls stays one string and is not split here. iShowType has no initializer, so a missing
        /// tag 1 decodes as 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sUrls = _is.Read(sUrls, 0, false);
            iShowType = _is.Read(iShowType, 1, false);
            iWidth = _is.Read(iWidth, 2, false);
            iHeight = _is.Read(iHeight, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sUrls, 0, true);
            _os.Write(this.iShowType, 1);
            _os.Write(this.iWidth, 2);
            _os.Write(this.iHeight, 3);
        }
    }
}

using Wup.Jce;

namespace VelreNex.GameStation {
    /// <summary>
    /// 游戏展示
    /// </summary>
    public class GsAdShow : JceStruct {
        /// <summary>
        /// 展示类型：类型定义如下（与游戏客户端约定）：
        /// 0、副界面左下角展示位置；
        /// 1、副界面右下角；
        /// 2、主界面闪屏（进入游戏首次、再进入游戏间隔>=5分钟）；
        /// 3、主界面悬浮窗位置（左下角）；
        /// 4、播放视频暂停时（主窗口与副窗口）；
        /// 5、进入游戏后第二个弹窗开始；
        /// </summary>
        public int iShowType { get; set; }

        /// <summary>
        /// 展示宽度，<=0表示展示组件全屏（如闪屏）
        /// </summary>
        public int iWidth { get; set; }

        /// <summary>
        /// 展示高度，<=0表示未知
        /// </summary>
        public int iHeight { get; set; }

        /// <summary>
        /// url约定格式：
        /// 各种url用逗号（,）分隔，依次是：
        /// 1、需要展示的图片URL，如果是HTML，则是URL地址
        /// 2、图片被点击后跳转拦截URL（Agent端拦截），跳转动作由Agent端通过：
        /// 	ShellExecute方法出来跳转的Url地址，支持带参数的协议或者url
        /// 3、客户端去修改这个图片URL，能展示不同的图片，每天更新一次
        /// 	比如通过这种方式来增加点击量（修改该URL后，Agent不用重启，会在下次通过web服务获取更新）
        /// 4、HTML格式：<html><meta http-equiv="refresh" content="5; http://www.baidu.com/"> 设置跳转URL
        /// 5、闪屏URL地址，互动活动盒子主界面需要
        /// </summary>
        public string sUrls { get; set; } = "";

        /// <summary>
        /// Fields go by tag, not declaration order: sUrls is tag 0 and the three ints are tags 1 to
        /// 3. These tags must match WriteTo and the server, or values land in the wrong property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            sUrls = _is.Read(sUrls, 0, false);
            iShowType = _is.Read(iShowType, 1, false);
            iWidth = _is.Read(iWidth, 2, false);
            iHeight = _is.Read(iHeight, 3, false);
        }

        /// <summary>
        /// Uses the same tags as ReadFrom, so renumbering one here needs the same change there.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sUrls, 0, false);
            _os.Write(iShowType, 1);
            _os.Write(iWidth, 2);
            _os.Write(iHeight, 3);
        }
    }
}

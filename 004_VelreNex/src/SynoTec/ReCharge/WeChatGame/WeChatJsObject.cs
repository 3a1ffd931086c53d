/*
 * Exposes methods for the embedded page to call, each forwarding to the window it was built with.
 * With no window, the string getters return an empty string and the void calls do nothing.
 * AdButtonPostion carries the area the page reports once it has loaded.
 */
using BelvaTra.UI;
using VelreNex.WeChatGame;
using System;
using System.Windows;

namespace SynoTec.ReCharge.WeChatGame
{
    /// <summary>
    /// 网页展示关联结构体
    /// </summary>
    public class AdButtonPostion
    {
        public int x { get; set; }
        public int y { get; set; }
        public int w { get; set; }
        public int h { get; set; }
    }
    /// <summary>
    /// 微信小游戏：原生与网页间通信 桥梁对象
    /// </summary>
    public class WeChatJsObject
    {
        private WXGameWnd _wnd;
        public WeChatJsObject(WXGameWnd wnd)
        {
            _wnd = wnd;
        }

        /// <summary>
        /// h5页面网页加载完成
        /// </summary>
        public void pageReady(AdButtonPostion pos)
        {
            // The page's x, y, w and h become Rect(x, y, width, height); for example {10, 20, 100,
            // 40} gives a 100×40 area at (10, 20).
            _wnd?.OnPageReady(new Rect(pos.x, pos.y, pos.w, pos.h));
        }

        public string getAdInfo()
        {
            // An empty string stands for "no data" when there is no window.
            if (_wnd != null)
                return _wnd.GetAdInfo();
            else
                return "";
        }

        public string getAmsEventInfo()
        {
            if (_wnd != null)
                return _wnd.GetAmsEventInfo();
            else
                return "";
        }

        /// <summary>
        /// 获取启动小游戏所需额外信息
        /// </summary>
        public string getAppExtraInfo()
        {
            if (_wnd != null)
                return _wnd.GetAppExtraInfo();
            else
                return "";
        }

        /// <summary>
        /// 通知游戏直接跳转游戏
        /// </summary>
        public void jumpWxMiniGame(bool bSuccessed)
        {
            _wnd?.JumpWxMiniGame(bSuccessed);
        }

        public void webLogMsg(String sMsg)
        {
            _wnd?.OnWebLogMsg(sMsg);
        }

        /// <summary>
        /// 获取当前用户uid
        /// </summary>
        public long getCurrentUserId()
        {
            // Any exception from the user lookup yields 0 instead of reaching the page.
            try
            {
                return SynoTec.MsgBus.CenterInfo.Instance.UserId(false).lUid;
            }
            catch { }
            return 0;
        }
    }
}

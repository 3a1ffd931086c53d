/*
 * Opens at most one mini-game window per ad id. A request is checked first, then handed to the UI
 * thread, where an existing window for the same sAdvId is shown and activated, or a new one is
 * created, registered and shown. Each window's Closed event removes its entry, so a later request
 * with that id opens a fresh window.
 */
using BelvaTra.UI;
using VelreNex.WeChatGame;
using System;
using System.Collections.Generic;

namespace SynoTec.ReCharge.WeChatGame
{
    /// <summary>
    /// 微信小游戏 VM
    /// </summary>
    public class WXGameVM
    {
        /// <summary>
        /// Lazy creates the single instance on first access to Instance, and its default mode makes
        /// that creation thread-safe.
        /// </summary>
        private static readonly Lazy<WXGameVM> LazeVm = new Lazy<WXGameVM>(() => new WXGameVM());
        internal static WXGameVM Instance
        {
            get { return LazeVm.Value; }
        }

        /// <summary>
        /// Keyed by sAdvId: an entry exists from the moment its window is created until that window
        /// raises Closed.
        /// </summary>
        private Dictionary<string, WXGameWnd> dictWXGame = new Dictionary<string, WXGameWnd>();
        public void ShowWXAppletGameWnd(OpenWXAppletGame msg)
        {
            try
            {
                // Both the jump URL and the ad id are required, because the id is the dictionary
                // key and the window cannot open without a URL.
                if (msg == null || string.IsNullOrEmpty(msg.sJumpUrl) || string.IsNullOrEmpty(msg.sAdvId))
                {
                    if (msg != null)
                        LogHelper.LogError("[WXGame] open WXAppletGameWnd, error! id:" + msg.sAdvId + ", url:" + msg.sJumpUrl);
                    else
                        LogHelper.LogError("[WXGame] open WXAppletGameWnd, error, msg is null!");
                    return;
                }
                //后台线程需要启动UI窗口
                Helper.InvokeOnUIAsync(new Action(() =>
                {
                    try
                    {
                        // Example: two requests with id "A" arrive; the first creates and
                        // registers a window, and the second only shows and activates that same
                        // window.
                        if (dictWXGame.ContainsKey(msg.sAdvId))//窗口已打开，激活
                        {
                            var oneWnd = dictWXGame[msg.sAdvId];
                            oneWnd.Show();
                            oneWnd.Activate();
                            LogHelper.LogInfo("[WXGame] active WXAppletGameWnd, id:" + msg.sAdvId + ", url:" + msg.sJumpUrl);
                        }
                        else
                        {
                            var wnd = new WXGameWnd(msg);
                            // The handler is attached before the window is registered and shown,
                            // so any close removes its entry.
                            wnd.Closed += OnWXAppletGameClosed;
                            dictWXGame.Add(msg.sAdvId, wnd);
                            wnd.DoShowWindow();
                            LogHelper.LogInfo("[WXGame] open WXAppletGameWnd, id:" + msg.sAdvId + ", url:" + msg.sJumpUrl);
                        }
                    }
                    catch (Exception err)
                    {
                        LogHelper.LogError("[WXGame] open WXAppletGameWnd error:" + err.Message);
                    }   
                }));
            }
            catch { }
        }

        private void OnWXAppletGameClosed(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;
                WXGameWnd wnd = sender as WXGameWnd;
                if (wnd == null || wnd.Msg == null)
                    return;
                // The entry is found through the closing window's own Msg.sAdvId, the same key
                // used when it was added.
                if(dictWXGame.ContainsKey(wnd.Msg.sAdvId))
                {
                    dictWXGame.Remove(wnd.Msg.sAdvId);
                }
                wnd = null;
            }
            catch { }
        }

    }
}

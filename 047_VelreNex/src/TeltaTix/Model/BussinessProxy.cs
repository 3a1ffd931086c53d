/*
 * Routes media commands carried in dictionaries onto the WPF UI thread. There, RenderManager looks
 * up or creates the render named by the "AdvType" entry and applies the command to it. Open, stop,
 * play and pause use Dispatcher.Invoke, so the caller waits until the UI thread has run them.
 * Position and volume changes use InvokeAsync and return at once. Failures inside the UI-thread
 * work are logged, not rethrown.
 */
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.Windows;

namespace TeltaTix.Model
{
    public class BussinessProxy
    {
        /// <summary>
        /// The dictionary needs "Source" and "AdvType" plus the keys read by SetSource and
        /// SetMediaVolume. A missing "Source" key throws KeyNotFoundException here, outside any
        /// try, so the exception reaches the caller.
        /// </summary>
        public static void DoOpenSource(Dictionary<string, object> dict)
        {
            if (dict["Source"] != null)
            {
                LogUtils.Log("MediaPlayerMmf", string.Format("DoOpenSource 打开媒体 {0}", dict["Source"]));
            }
            else
            {
                LogUtils.Log("MediaPlayerMmf", "DoOpenSource 打开空媒体");
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    var render = ViewModel.RenderManager.Instance.GetRenderByName(dict["AdvType"].ToString());
                    // SetSource opens the new media before SetMediaVolume applies the volume, mute
                    // flag and stored position from the same dictionary.
                    render.SetSource(dict);
                    render.SetMediaVolume(dict);
                }
                catch (Exception ex)
                {
                    LogUtils.Log("MediaPlayerMmf", string.Format("{0}", ex));
                }
            });
        }

        /// <summary>
        /// Any method other than "Position" or "Volume" is ignored without logging.
        /// </summary>
        public static void DoMeidaStateChanged(Dictionary<string, object> dict, string method)
        {
            if (method == "Position")
            {
                // InvokeAsync queues the update and returns without waiting for the UI thread to
                // run it.
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        var render = ViewModel.RenderManager.Instance.GetRenderByName(dict["AdvType"].ToString());
                        render.SetMediaPosition(dict);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Log("MediaPlayerMmf", string.Format("{0}", ex));
                    }
                });
            }
            else if (method == "Volume")
            {
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        var render = ViewModel.RenderManager.Instance.GetRenderByName(dict["AdvType"].ToString());
                        render.SetMediaVolume(dict);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Log("MediaPlayerMmf", string.Format("{0}", ex));
                    }
                });
            }
        }

        public static void DoMeidaStop(Dictionary<string, object> dict)
        {
            // dict["Source"] is read before the try, so a dictionary without that key throws to
            // the caller instead of being logged.
            LogUtils.Log("MediaPlayerMmf", string.Format("DoMeidaStop 关闭媒体 {0}", dict["Source"]));
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    var render = ViewModel.RenderManager.Instance.GetRenderByName(dict["AdvType"].ToString());
                    render.Stop();
                }
                catch (Exception ex)
                {
                    LogUtils.Log("MediaPlayerMmf", string.Format("{0}", ex));
                }
            });
        }

        public static void DoMediaPlay(Dictionary<string, object> dict)
        {
            LogUtils.Log("MediaPlayerMmf", string.Format("DoMediaPlay 播放媒体 {0}", dict["Source"]));
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    var render = ViewModel.RenderManager.Instance.GetRenderByName(dict["AdvType"].ToString());
                    render.Play();
                }
                catch (Exception ex)
                {
                    LogUtils.Log("MediaPlayerMmf", string.Format("{0}", ex));
                }
            });
        }
        /// <summary>
        /// Pause, like play and stop, blocks the caller until the render has handled it on the UI
        /// thread.
        /// </summary>
        public static void DoMediaPause(Dictionary<string, object> dict)
        {
            LogUtils.Log("MediaPlayerMmf", string.Format("DoMediaPause 暂停媒体 {0}", dict["Source"]));
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    var render = ViewModel.RenderManager.Instance.GetRenderByName(dict["AdvType"].ToString());
                    render.Pause();
                }
                catch (Exception ex)
                {
                    LogUtils.Log("MediaPlayerMmf", string.Format("{0}", ex));
                }
            });
        }
    }

}

/*
 * Inserts UI elements produced by two plugin assemblies into WPF grids supplied by the caller. The
 * video player loaders load the player plugin on a background task scheduled on
 * TaskService.OneTask. After the await, each one asks the plugin for an element, keyed by a
 * one-entry dictionary, and adds that element to the grid. The prop loaders share one cached prop
 * plugin through LoadPropDll and keep each element they create in a field, moving it between grids
 * instead of creating it again. The async loaders return void, so callers cannot await them, and
 * failures surface only as log entries.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using BelvaTra.Util;
using ZenterixWatch;
using Zenterix.WatchPage.Module.LMAndPKAndCF;

namespace Zenterix.WatchPage
{
    class EffectToolHelper
    {
        /// <summary>
        /// Lazy defers construction until Instance is first read and, in its default thread-safety
        /// mode, builds only one instance even under concurrent first access.
        /// </summary>
        static Lazy<EffectToolHelper> lazyInstance = new Lazy<EffectToolHelper>(() => new EffectToolHelper());
        public static EffectToolHelper Instance => lazyInstance.Value;

        /// <summary>
        /// Prop plugin shared by every prop loader; it stays null until LoadPropDll succeeds and is
        /// left null if loading fails, so the next call tries again.
        /// </summary>
        IModulePlugin m_propPlugin;
        /// <summary>
        /// Gift animation element, created once from the prop plugin and afterwards moved between
        /// grids, since a WPF element can sit in only one parent at a time.
        /// </summary>
        FrameworkElement m_frGiftAnima;

        /// <summary>
        /// Private so that the only instance is the one built by lazyInstance.
        /// </summary>
        private EffectToolHelper()
        {
        }

        /// <summary>
        /// 加载线路切换提示
        /// </summary>
        internal async void LoadLineChangeAsync(Grid gr)
        {
            // This method keeps no reference to the plugin, so each call asks PluginService for
            // the video player assembly again before requesting the line-change element.
            try
            {
                IModulePlugin playerPlugin = null;
                // Loading runs on TaskService.OneTask, off the calling thread; the await resumes
                // on the captured synchronization context, so a call from the UI thread touches
                // the grid on that thread.
                await Task.Factory.StartNew(() =>
                {
                    // A load failure is swallowed here and leaves playerPlugin null, so the
                    // null-conditional call below skips CreateElement.
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                // One-entry dictionary with a null value; its key is the only thing that differs
                // among the video player loaders.
                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "LineChange", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                // Exceptions from CreateElement or from adding to the grid end here; because the
                // method is async void, this log is the only trace the caller gets.
                LogHelper.LogError("Add LineChange Fail:" + ex.Message);
            }
        }
        internal async void LoadVideoControlAsync(Grid gr)
        {
            // Same load-then-create sequence as LoadLineChangeAsync, requesting the element under
            // the VideoControl key.
            try
            {
                IModulePlugin playerPlugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "VideoControl", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add VideoControl Fail:" + ex.Message);
            }
        }
        internal async void LoadPayLiveRoomLayoutAsync(Grid gr)
        {
            // Same sequence as LoadLineChangeAsync, with the PayLiveRoomLayout key.
            try
            {
                IModulePlugin playerPlugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "PayLiveRoomLayout", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add PayLiveRoomLayout Fail:" + ex.Message);
            }
        }
        internal async void LoadReplayControlAsync(Grid gr)
        {
            // Same sequence as LoadLineChangeAsync, with the ReplayControl key.
            try
            {
                IModulePlugin playerPlugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "ReplayControl", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add ReplayControl Fail:" + ex.Message);
            }
        }
        internal async void LoadVodBarControlAsync(Grid gr)
        {
            // Same sequence as LoadLineChangeAsync; the key is VodBar while the log text says
            // VodBarControl.
            try
            {
                IModulePlugin playerPlugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "VodBar", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add VodBarControl Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// Fills m_propPlugin; callers await this before reading the field. Every failure is
        /// swallowed, so the field may still be null afterwards.
        /// </summary>
        async Task LoadPropDll()
        {
            try
            {
                // The outer check avoids scheduling a task at all once the plugin is loaded.
                if (m_propPlugin == null)
                {
                    await Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // Checked again inside the task: two calls that both passed the outer
                            // check each queue a task, and one that runs after the other has
                            // finished sees the field set and skips the load.
                            if (m_propPlugin == null)
                            {
                                m_propPlugin = PluginService.Instance.LoadPlugin("Zenterix.PropModule.dll");
                            }
                        }
                        catch
                        {
                        }
                    }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 加载广场礼物动效容器
        /// </summary>
        internal async void LoadPropSendAnim(Grid gr)
        {
            try
            {
                // Awaiting first ensures a load of m_propPlugin has been attempted before the
                // field is read below.
                await LoadPropDll();

                // The element is created only on the first call that finds the plugin loaded;
                // later calls reuse it.
                if (m_frGiftAnima == null)
                {
                    var param = new System.Collections.Generic.Dictionary<string, object>
                    {
                        { "GiftAnimation", null },
                    };
                    m_frGiftAnima = m_propPlugin?.CreateElement(null, param);
                }
                // If the plugin is missing or CreateElement returns null, nothing is added and the
                // field stays null, so a later call retries creation.
                if (m_frGiftAnima == null) return;

                // Detaches the element from its old grid before adding it to gr. Example: element
                // inside grid A, called with grid B: all of A's children are cleared, not only
                // this element, and the element is added to B; called again with B, parent equals
                // gr and nothing changes.
                var parent = m_frGiftAnima.Parent as Grid;
                if (parent != gr)
                {
                    parent?.Children.Clear();
                    gr.Children.Add(m_frGiftAnima);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add PropSendAnim Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// World banner element, cached and moved between grids the same way as m_frGiftAnima.
        /// </summary>
        FrameworkElement m_frWorldBanner = null;
        /// <summary>
        /// 加载全站广播
        /// </summary>
        internal async void LoadPropBanner(Grid gr)
        {
            try
            {
                await LoadPropDll();

                // Same create-once, move-on-change flow as LoadPropSendAnim, with the WorldBanner
                // key.
                if (m_frWorldBanner == null)
                {
                    var param = new System.Collections.Generic.Dictionary<string, object>
                    {
                        { "WorldBanner", null },
                    };
                    m_frWorldBanner = m_propPlugin?.CreateElement(null, param);
                }
                if (m_frWorldBanner == null) return;

                var parent = m_frWorldBanner.Parent as Grid;
                if (parent != gr)
                {
                    // Clearing removes every child of the previous grid, including elements
                    // unrelated to this banner.
                    parent?.Children.Clear();
                    gr.Children.Add(m_frWorldBanner);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add PropBanner Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// Cached element for the BarrageEasterEggEffect key, handled like m_frGiftAnima.
        /// </summary>
        FrameworkElement m_frBarrageEasterEggEffect;
        /// <summary>
        /// 煲机彩蛋 弹幕特效
        /// </summary>
        internal async void LoadBarrageEasterEggEffect(Grid gr)
        {
            try
            {
                await LoadPropDll();

                // Same create-once, move-on-change flow as LoadPropSendAnim.
                if (m_frBarrageEasterEggEffect == null)
                {
                    var param = new System.Collections.Generic.Dictionary<string, object>
                    {
                        { "BarrageEasterEggEffect", null },
                    };
                    m_frBarrageEasterEggEffect = m_propPlugin?.CreateElement(null, param);
                }
                if (m_frBarrageEasterEggEffect == null) return;

                var parent = m_frBarrageEasterEggEffect.Parent as Grid;
                if (parent != gr)
                {
                    parent?.Children.Clear();
                    gr.Children.Add(m_frBarrageEasterEggEffect);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add BarrageEasterEggEffect Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// Cached element for the BarrageEasterEggPopup key, handled like m_frGiftAnima.
        /// </summary>
        FrameworkElement m_frBarrageEasterEggPopup;
        /// <summary>
        /// 煲机彩蛋 弹幕广播
        /// </summary>
        internal async void LoadBarrageEasterEggPopup(Grid gr)
        {
            try
            {
                await LoadPropDll();

                // Same create-once, move-on-change flow as LoadPropSendAnim.
                if (m_frBarrageEasterEggPopup == null)
                {
                    var param = new System.Collections.Generic.Dictionary<string, object>
                    {
                        { "BarrageEasterEggPopup", null },
                    };
                    m_frBarrageEasterEggPopup = m_propPlugin?.CreateElement(null, param);
                }
                if (m_frBarrageEasterEggPopup == null) return;

                var parent = m_frBarrageEasterEggPopup.Parent as Grid;
                if (parent != gr)
                {
                    parent?.Children.Clear();
                    gr.Children.Add(m_frBarrageEasterEggPopup);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add LoadBarrageEasterEggPopup Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// 加载连麦Ctrl
        /// </summary>
        internal void LoadLMCtrl(Grid gr)
        {
            try
            {
                // Runs synchronously on the caller's thread with no plugin load; any exception
                // from Impl.CreateLMCtrl is logged instead of propagated.
                Impl.CreateLMCtrl(gr);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add LMCtr Fail:" + ex.Message);
            }
        }
        internal async void LoadAiCaptionAsync(Grid gr)
        {
            // Same sequence as LoadLineChangeAsync, with the AiCaption key.
            try
            {
                IModulePlugin playerPlugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "AiCaption", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add AiCaption Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// 直播间推荐主播
        /// </summary>
        internal async void LoadAnchorRecommendGridAsync(Grid gr)
        {
            try
            {
                // Loads a different assembly from the video player loaders, again with no
                // reference kept between calls.
                IModulePlugin plugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        plugin = PluginService.Instance.LoadPlugin("Zenterix.ExtraBoxs.dll");
                    }
                    catch (Exception e)
                    {
                        // Unlike the video player loaders, a load failure is logged here before
                        // plugin is left null.
                        LogHelper.LogError(e.Message);
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object> {  { "AnchorRecommendGrid", null } };
                var ele = plugin?.CreateElement(null, param);
                // Only a non-null element is added, so a missing plugin or a null result leaves gr
                // untouched.
                if (ele != null)
                {
                     gr.Children.Add(ele);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add AnchorRecommend Fail:" + ex.Message);
            }
        }
        /// <summary>
        /// 加载线路切换提示
        /// </summary>
        internal async void LoadSwitchingLineToastAsync(Grid gr)
        {
            // Same sequence as LoadLineChangeAsync, with the SwitchingLineToast key.
            try
            {
                IModulePlugin playerPlugin = null;
                await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        playerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                    }
                    catch
                    {
                    }
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                var param = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "SwitchingLineToast", null },
                };
                var ele = playerPlugin?.CreateElement(null, param);
                gr.Children.Add(ele);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Add SwitchingLineToast Fail:" + ex.Message);
            }
        }
    }
}

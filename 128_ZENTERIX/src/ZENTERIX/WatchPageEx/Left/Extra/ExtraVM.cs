/*
 * Loads three optional plug-ins for the watch page's extra area on demand and feeds them room
 * data. The resource and prop plug-ins are loaded the first time they are needed, the prop and
 * boxes plug-ins under a shared lock, all on the TaskService.OneTask scheduler. The elements they
 * create go into ExtraView's EntraGridContainer on the UI thread: the boxes entry in column 0, the
 * prop toolbar in column 1 and the revenue bar in column 2. Room data reaches each plug-in through
 * SetBusData in a dictionary keyed by the runtime type name of BeginLiving, and SetExtraProp
 * triggers SetExtraResource after each prop update. The async void methods log any exception
 * instead of throwing.
 */
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.WatchPageEx.ViewModel;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Left.Extra
{
    public class ExtraVM
    {
        public static ExtraVM Instance => LazyVm.Value;
        private static readonly Lazy<ExtraVM> LazyVm = new(() => new ExtraVM());

        /// <summary>
        /// Guards the one-time load of the resource plug-in in SetExtraResource.
        /// </summary>
        private readonly object _pluginLock = new();
        /// <summary>
        /// Shared by the prop and box loaders, so those two plug-in loads never run at the same
        /// time.
        /// </summary>
        private readonly object _pluginBoxLock = new();

        private IModulePlugin _resourcePlugin;

        public async void SetExtraResource()
        {
            try
            {
                // The null check outside the lock only skips the scheduling; the ??= inside the
                // lock keeps two overlapping calls from loading the plug-in twice.
                if (_resourcePlugin == null)
                {
                    await Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            lock (_pluginLock)
                            {
                                _resourcePlugin ??= PluginService.Instance.LoadPlugin("Zenterix.Resource.dll");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message ?? "");
                        }
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }

                // Runs after the await, so the request is sent only once loading has finished; if
                // loading failed, _resourcePlugin stays null and nothing is sent.
                _resourcePlugin?.SetBusData(new Dictionary<string, object> { { "ReqResourceInfoByBiz", 0 } });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }


        private FrameworkElement _propEntry;

        private IModulePlugin _propPlugin;

        public void LoadPropModule()
        {
            try
            {
                lock (_pluginBoxLock)
                {
                    // Assigns whatever LoadPlugin returns; on an exception the field keeps its
                    // earlier value and the error is logged.
                    _propPlugin = PluginService.Instance.LoadPlugin("Zenterix.PropModule.dll");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        public async void SetExtraProp(BeginLiving beginLiving)
        {
            try
            {
                if (_propPlugin == null)
                {
                    await Task.Factory.StartNew(LoadPropModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
                if (_propPlugin != null)
                {
                    if (_propEntry == null)
                    {
                        await ((Action)(() =>
                        {
                            try
                            {
                                // Checked again inside the UI delegate because another
                                // SetExtraProp call may have created the entry while this one
                                // waited.
                                if (_propEntry == null)
                                {
                                    _propEntry = _propPlugin?.CreateElement(ExtraView.Instance.EntraGridContainer.Children, new Dictionary<string, object> { { "PropToolbar", null } });
                                    if (_propEntry != null)
                                    {
                                        Grid.SetColumn(_propEntry, 1);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.Message ?? "");
                            }
                        })).InvokeOnUIAsync2();
                    }
                    // The key is the runtime type name of BeginLiving, the same key that
                    // SetExtraBox and ExitRoom use, so enter and leave records arrive under one
                    // key.
                    _propPlugin?.SetBusData(new Dictionary<string, object> { { (beginLiving).GetType().ToString(), beginLiving } });

                    // Resource data is requested on every prop update that reaches a loaded prop
                    // plug-in.
                    SetExtraResource();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        /// <summary>
        /// The room's leave, for the prop and box plug-ins already loaded: they end what they
        /// showed for the room.
        /// </summary>
        public void ExitRoom(long lPid)
        {
            var leave = new BeginLiving { bEnter = false, lPid = lPid };
            // Setting bEnter to false marks a leave, which is sent under the same type-name key
            // that carries the enter records.
            var mp = new Dictionary<string, object> { { leave.GetType().ToString(), leave } };
            _propPlugin?.SetBusData(mp);
            _boxsPlugin?.SetBusData(mp);
        }

        private FrameworkElement _boxsEntry;

        private FrameworkElement _revenueBar;

        /// <summary>
        /// This flag is set before the revenue bar is created, so a failed or null creation is not
        /// retried.
        /// </summary>
        private bool bLoadRevenueBar = false;

        private IModulePlugin _boxsPlugin;

        private bool _firstLoadExtraBoxs = false;

        private void LoadExtraBoxsModule()
        {
            try
            {
                lock (_pluginBoxLock)
                {
                    _boxsPlugin = PluginService.Instance.LoadPlugin("Zenterix.ExtraBoxs.dll");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        public async void SetExtraBox(BeginLiving beginLiving, Dictionary<string, string> mpExtraContext)
        {
            try
            {
                // The flag is set before the 1250 ms wait, so only the first call waits; if
                // lCurPid has changed to another room during the wait, that call's data is
                // dropped.
                if (!_firstLoadExtraBoxs)
                {
                    _firstLoadExtraBoxs = true;
                    await Task.Delay(1250);
                    if (beginLiving.lPid != WatchVM.Instance.lCurPid)
                    {
                        return;
                    }
                }

                if (_boxsPlugin == null)
                {
                    await Task.Factory.StartNew(LoadExtraBoxsModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
                if (_boxsPlugin != null)
                {
                    if (_boxsEntry == null)
                    {
                        await ((Action)(() =>
                        {
                            try
                            {
                                // Returns early when an overlapping call already created the
                                // entry; a null result from CreateElement leaves the field null,
                                // so the next call tries again.
                                if (_boxsEntry != null)
                                {
                                    return;
                                }
                                _boxsEntry = _boxsPlugin.CreateElement(ExtraView.Instance.EntraGridContainer.Children, new Dictionary<string, object> { { "LoadExtraBoxsEntry", null } });
                                if (_boxsEntry != null)
                                {
                                    Grid.SetColumn(_boxsEntry, 0);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.Message ?? "");
                            }
                        })).InvokeOnUIAsync2();
                    }

                    if (!bLoadRevenueBar)
                    {
                        await ((Action)(() =>
                        {
                            try
                            {
                                if (bLoadRevenueBar)
                                {
                                    return;
                                }
                                bLoadRevenueBar = true;
                                _revenueBar = _boxsPlugin.CreateElement(ExtraView.Instance.EntraGridContainer.Children, new Dictionary<string, object> { { "LoadRightRevenueBar", null } });
                                if (_revenueBar != null)
                                {
                                    Grid.SetColumn(_revenueBar, 2);
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ex.Message ?? "");
                            }
                        })).InvokeOnUIAsync2();
                    }
                    var mp = new Dictionary<string, object> { { beginLiving.GetType().ToString(), beginLiving } };
                    // A null mpExtraContext counts as having no key; the value sent is an empty
                    // string, and the key itself carries the flag.
                    if (mpExtraContext?.ContainsKey("AutoOpenOnTV") ?? false)
                    {
                        mp.Add("AutoOpenOnTV", "");
                    }
                    _boxsPlugin.SetBusData(mp);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        public async void SetGameReleaseView(Grid gr)
        {
            try
            {
                if (_boxsPlugin == null)
                {
                    await Task.Factory.StartNew(LoadExtraBoxsModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
                // The returned element is not kept: each call adds a new view to gr.Children, and
                // nothing is created if loading failed.
                _boxsPlugin?.CreateElement(gr.Children, new Dictionary<string, object> { { "LoadGameReleaseView", null } });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }
    }
}

/*
 * Keeps one host window per mini program, keyed by extUuid, and all windows share the
 * MiniProgramApiManager that Initialize sets up. ShowMiniProgram moves to the UI thread and either
 * restores the existing window for that uuid or builds a new one with its view model and API
 * invoker, registering it in _mRunningApps. The window's Unloaded event takes the entry back out.
 * CleanUp and CloseWindow close windows on the UI thread, while BroadcastEvent and SendEvent run
 * on the caller's thread and pass each window's IApiInvoker to a callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using Zenterix.WatchFrame.MiniProgram.Layout;
using Zenterix.WatchFrame.MiniProgram.ViewModel;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class MiniProgramHostWinManager
    {
        public void Initialize()
        {
            _miniProgramApi.Initialize();
        }

        private bool TryActiveExistWindow(string uuid)
        {
            // A uuid that is missing, or mapped to null, reports false so the caller creates a new
            // window.
            if (!_mRunningApps.ContainsKey(uuid))
            {
                return false;
            }

            var hostWnd = _mRunningApps[uuid];
            if (hostWnd == null)
            {
                return false;
            }

            // Only the window state is reset, which restores a minimized window; nothing else is
            // changed.
            hostWnd.WindowState = WindowState.Normal;
            return true;
        }

        private void CreateNewMiniProgramWindow(ExtMain extMain)
        {
            var endPointConfig = ExtEndPointConfig.MakeConfigFrom(extMain);
            // The window is owned by the tool window when one exists and otherwise by the
            // application main window; the view model's invoker is bound to this extMain and the
            // shared API manager.
            var hostWnd = new MiniProgramHostWnd
            {
                Owner     = global::MsgBus.CenterInfo.Instance().toolWindow ?? Application.Current.MainWindow,
                ViewModel = new MiniProgramHostWndViewModel
                {
                    ApiInvoker     = new MiniProgramApiInvoker { ApiManager = _miniProgramApi, ExtMain = extMain },
                    CurrentExtMain = extMain,
                    ExtMainConfig  = endPointConfig.CurrentExtConfig
                }
            };

            // Subscribing before Show means the dictionary entry is dropped when the window
            // unloads, so a later ShowMiniProgram for the same uuid builds a fresh window.
            hostWnd.Unloaded += OnHandleMiniProgramHostWndUnloaded;
            _mRunningApps[extMain.extUuid] = hostWnd;
            hostWnd.Show();
        }

        private void OnHandleMiniProgramHostWndUnloaded(object sender, RoutedEventArgs args)
        {
            // The uuid is read back from the window's DataContext, so the entry is removed only
            // when that DataContext is a MiniProgramHostWndViewModel.
            if (sender is MiniProgramHostWnd hostWnd
                && hostWnd.DataContext is MiniProgramHostWndViewModel viewModel)
            {
                _mRunningApps.Remove(viewModel.CurrentExtMain.extUuid);
            }
        }

        public void ShowMiniProgram(ExtMain extMain)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                  {
                                                      try
                                                      {
                                                          if (!TryActiveExistWindow(extMain.extUuid))
                                                          {
                                                              CreateNewMiniProgramWindow(extMain);
                                                          }
                                                      }
                                                      catch (Exception e)
                                                      {
                                                          Impl.PostMessage(new TafLog($"Show Mini Program Failed! extUuid=>{extMain.extUuid}, exception=>{e}"));
                                                      }
                                                  });
        }

        public void CleanUp()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                  {
                                                      foreach (var runningApp in _mRunningApps)
                                                      {
                                                          runningApp.Value.Close();
                                                      }

                                                      _mRunningApps.Clear();
                                                  });
        }

        public void BroadcastEvent(Action<IApiInvoker> actBroadcast)
        {
            try
            {
                // The try surrounds the whole loop, so an exception from one window's callback
                // ends the broadcast for the windows after it and is only logged.
                foreach (var runningApp in _mRunningApps)
                {
                    actBroadcast?.Invoke(runningApp.Value.ViewModel.ApiInvoker);
                }
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Broadcast Event Failed! exception=>{e}"));
            }
        }

        public void SendEvent(string extUuid, Action<IApiInvoker> act)
        {
            try
            {
                // An unknown uuid or a null callback is ignored without logging.
                if (_mRunningApps.ContainsKey(extUuid) && act != null)
                {
                    act(_mRunningApps[extUuid].ViewModel.ApiInvoker);
                }
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Send Event Failed! exception=>{e}"));
            }
        }

        public void CloseWindow(string closedExtUuid)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                  {
                                                      foreach (var runningApp in _mRunningApps)
                                                      {
                                                          // Returning right after Remove keeps the foreach
                                                          // from advancing over a dictionary that has just
                                                          // changed, which would throw.
                                                          if (runningApp.Key == closedExtUuid)
                                                          {
                                                              runningApp.Value.Close();
                                                              _mRunningApps.Remove(runningApp.Key);
                                                              return;
                                                          }
                                                      }
                                                  });
        }

        /// <summary>
        /// This is a plain Dictionary with no lock; Show, CleanUp and CloseWindow touch it on the
        /// UI thread.
        /// </summary>
        private readonly IDictionary<string, MiniProgramHostWnd> _mRunningApps = new Dictionary<string, MiniProgramHostWnd>();
        private readonly MiniProgramApiManager _miniProgramApi = new MiniProgramApiManager();
    }
}

/*
 * Turns message-bus navigation commands into calls on Action properties that the owning page
 * assigns, so this view model never touches the pages itself. Init subscribes every handler, and
 * each handler reads its Action only when a message arrives, so a null Action makes that message a
 * no-op. It also opens a video manager window that it creates by reflection from a separate
 * assembly. It keeps that window and a method handle from the same type, and uses both to answer
 * NeedShowVideoUploadingMsgBoxReq requests. Exceptions inside the handlers are swallowed.
 */
using Zenterix.MessageBus.CmdPage.ViewType;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;

using GalaSoft.MvvmLight;

using System.Reflection;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideoMgr;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.ViewFrame.ViewModel
{
    /// <summary>
    /// ViewModel类,主要的业务逻辑实现类
    /// </summary>
    public class ViewViewModel : ViewModelBase
    {
        public ViewViewModel()
        {

        }

        /// <summary>
        /// The constructor registers nothing, so no message reaches this view model until Init has
        /// run.
        /// </summary>
        public void Init()
        {
            _registerMessage();
        }

        /// <summary>
        /// Each Go* callback is filled in by the page and invoked by the matching bus handler;
        /// until it is assigned, the message is ignored.
        /// </summary>
        public Action GoHomeAction { get; set; }
        public Action GoCompetitionAction { get; set; }
        public Action GoClassAction { get; set; }
        public Action<object> GoLivesAction { get; set; }
        public Action<string> GoSearchAction { get; set; }
        public Action GoHistoryAction { get; set; }

        public Action GoSubscribeAction { get; set; }
        public Action GoAlteNiaAction { get; set; }

        private void _registerMessage()
        {
            try
            {
                //主面页-首页
                Impl.Register(typeof(GoHome), (obj) =>
                {

                    // The home-page report event is posted before the callback runs, so it is sent
                    // even when GoHomeAction is still null.
                    Impl.PostMessage(new ReportEvent() { sEventKey = "Show/Audience/HomePage" });
                    GoHomeAction?.Invoke();
                });
                //比赛页
                Impl.Register(typeof(GoCompetition), (obj) =>
                {
                    GoCompetitionAction?.Invoke();
                });

                Impl.Register(typeof(GoAlteNia), (obj) =>
                {
                    GoAlteNiaAction?.Invoke();
                });


                //主面页-赛事频道页
                Impl.Register(typeof(GoLives), (obj) =>
                {
                    try
                    {
                        // A payload that is null or not a GoLives leaves args null, and the
                        // message is dropped without navigating.
                        MessageBus.CmdPage.ViewType.GoLives args = obj as MessageBus.CmdPage.ViewType.GoLives;

                        if (args != null)
                        {
                            GoLivesAction?.Invoke(args);
                        }
                    }
                    catch (Exception) { }
                });
                //主面页-分类页
                Impl.Register(typeof(GoClass), (obj) =>
                {
                    try
                    {
                        GoClassAction?.Invoke();
                    }
                    catch (Exception) { }
                });
                //主面页-搜索页
                Impl.Register(typeof(GoSearch), (obj) =>
                {
                    try
                    {
                        MessageBus.CmdPage.ViewType.GoSearch args = obj as MessageBus.CmdPage.ViewType.GoSearch;

                        if (args != null)
                        {
                            // Only the search key is passed on; the rest of the GoSearch message
                            // is not used past this point.
                            this.GoSearchAction?.Invoke(args.sSearchKey);
                        }
                    }
                    catch (Exception) { }
                });

                //历史记录页
                Impl.Register(typeof(GoHistory), (obj) =>
                {
                    GoHistoryAction?.Invoke();
                });

                Impl.Register(typeof(GoSubscribe), (obj) =>
                {
                    try
                    {
                        GoSubscribeAction?.Invoke();
                    }
                    catch (Exception) { }
                });

                Impl.Register(typeof(VideoMgrWndClose), (obj) =>
                {
                    try
                    {
                        // Clearing the reference makes the next OpenVideoMgr load and create a new
                        // window instead of reusing the closed one.
                        _videoManagerWindow = null;
                    }
                    catch(Exception) {}
                });

                Impl.Register(typeof(OpenVideoMgr), (obj) =>
                {
                    try
                    {
                        // The null check runs on the handler's thread, while the window is created
                        // and assigned later inside the UI-thread callback.
                        if (_videoManagerWindow == null)
                        {
                            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                            {
                                try {
                                    // The assembly is loaded from the application base directory.
                                    // The first type named VideoManagerWndImpl supplies a static,
                                    // parameterless CreateVideoManagerWindow, and a result that is
                                    // not a Window becomes null.
                                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zenterix.VideoManagerWindow.dll"));
                                    foreach (System.Type t1 in assembly.GetTypes())
                                    {
                                        if (t1.Name == "VideoManagerWndImpl")
                                        {
                                            System.Reflection.MethodInfo mf = t1.GetMethod("CreateVideoManagerWindow");
                                            _videoManagerWindow = mf.Invoke(null, null) as Window;

                                            // The method handle is cached so the upload check
                                            // below can call it later without searching the
                                            // assembly again.
                                            _methodNeedShowVideoUploadingMsgBox = t1.GetMethod("NeedShowVideoUploadingMsgBoxOnWindowClose");
                                            break;
                                        }
                                    }
                                    
                                    // If no matching type was found, or creation failed, the field
                                    // stays null and the next OpenVideoMgr tries again.
                                    if (_videoManagerWindow != null)
                                    {
                                        _videoManagerWindow.Show();
                                    }
                                }
                                catch { }
                            }));
                        }
                        else
                        {
                            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                            {
                                // A minimized window is restored before the Hide/Show pair, which
                                // shows the existing window again instead of creating a second
                                // one.
                                if(_videoManagerWindow?.WindowState == System.Windows.WindowState.Minimized)
                                {
                                    _videoManagerWindow.WindowState = System.Windows.WindowState.Normal;
                                }
                                _videoManagerWindow?.Hide();
                                _videoManagerWindow?.Show();
                            }));
                        }
                    }
                    catch (Exception) { }
                });

                // This request carries its own reply callback, act, and the answer is delivered
                // through it rather than returned.
                Impl.RegisterFunc(typeof(NeedShowVideoUploadingMsgBoxReq), (obj) =>
                {
                    try
                    {
                        NeedShowVideoUploadingMsgBoxReq args = obj as NeedShowVideoUploadingMsgBoxReq;

                        // Without a request object there is no callback to reply to, so nothing is
                        // sent.
                        if (args == null)
                        {
                            return;
                        }

                        NeedShowVideoUploadingMsgBoxRsp rsp = new NeedShowVideoUploadingMsgBoxRsp();
                        // The reply defaults to false, which covers a closed window, a missing
                        // method and any other result.
                        rsp.bShowMessageBox = false;

                        // The reply is true only when the window exists, the cached static method
                        // was found and it returns exactly the string "true"; for example, "True"
                        // or a non-string result gives false.
                        if (_videoManagerWindow != null && _methodNeedShowVideoUploadingMsgBox != null && (_methodNeedShowVideoUploadingMsgBox.Invoke(null, null) as string == "true"))
                        {
                            // 弹窗内存在视频上传
                            rsp.bShowMessageBox = true;
                        }

                        // A request with a null act gets no reply, although the check above still
                        // runs.
                        args.act?.Invoke(rsp);
                    }
                    catch (Exception) {}
                });
            }
            catch (Exception){}
        }

        /// <summary>
        /// This field stays null until OpenVideoMgr succeeds and is reset by VideoMgrWndClose. The
        /// method handle below is not reset, but the window check in the upload request makes it
        /// inert while this field is null.
        /// </summary>
        private Window _videoManagerWindow = null;
        private MethodInfo _methodNeedShowVideoUploadingMsgBox = null;
    }
}

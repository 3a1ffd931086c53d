/*
 * Switches viewFrameLayout between three lazily built pages (viewing, watching and anchor) in
 * answer to GoWatch, GoView, GoAnchor and LoadAnchor messages on the CommImpl bus. The handlers
 * are registered in the constructor, and each one moves its navigation onto the UI thread through
 * DispatcherHelper. On load, a Source value from Config\SourceFrom.xml that contains "presenter"
 * posts a GoAnchor message, which this same class handles. Any other value opens the viewing page
 * directly. The watching page is then built ahead of use, and the MainViewModel is taken from
 * DataContext.
 */
using EldaRix.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdPage;
using System.IO;
using System.Xml;
using GalaSoft.MvvmLight.Threading;
using Zenterix.Component;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdJiaoYou;

namespace DaldeVio.Layout
{
    /// <summary>
    /// RootFrameView.xaml 的交互逻辑
    /// </summary>
    public partial class RootFrameView : UserControl
    {
        /// <summary>
        /// Each page cache is filled by its factory method on the first successful lookup and then
        /// reused, so returning to a page shows the same instance with its state.
        /// </summary>
        private Page _viewFrame = null;
        private Page _watchFrame = null;
        private Page _anchorFrame = null;
        private MainViewModel vm;

        public RootFrameView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(RootFrameView_Loaded);

            // Registering here rather than on Loaded means the handlers already exist when
            // RootFrameView_Loaded posts its GoAnchor message.
            _initAction();
        }

        private void _initAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(GoWatch), (obj) =>
                {
                    try
                    {
                        if (obj is GoWatch == false)
                            return;

                        bool bHandle = false;
                        //先判断是否是小窗模式
                        WinMiniModeReq s = new WinMiniModeReq();
                        // bHandle is read right after Request returns, so the switch to the
                        // watching page is stopped only by a callback that has already run by then
                        // and reported mini mode.
                        s.act = new Action<WinMiniModeRsp>((WinMiniModeRsp args) =>
                        {
                            if (args.IsMiniMode)
                            {
                                bHandle = true;
                            }
                        });
                        CommImpl.Impl.Request(s);

                        if (!bHandle)
                        {
                            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    viewFrameLayout.Navigate(watchFrame());
                                    // The report is posted after Navigate, so a navigation that
                                    // throws skips the report.
                                    CommImpl.Impl.PostMessage(new ReportEvent { sEventKey = "Show/Audience/LiveRoomPage" });
                                }
                                catch
                                {
                                }
                            });
                        }
                    }
                    catch
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(GoView), (obj) =>
                {
                    try
                    {
                        if (obj is GoView == false)
                            return;

                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                viewFrameLayout.Navigate(viewFrame());
                            }
                            catch
                            {
                            }
                        });
                    }
                    catch
                    {
                    }
                });

                //成为主播认证，选择主播管理工具
                CommImpl.Impl.Register(typeof(GoAnchor), (obj) =>
                {
                    try
                    {
                        GoAnchor go = obj as GoAnchor;
                        if (go == null)
                            return;

                        // vm is set only at the end of RootFrameView_Loaded, so a GoAnchor handled
                        // before that still navigates but drops its From value.
                        if (vm != null)
                        {
                            vm.GoAnchorFrom = go.From;
                        }
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            viewFrameLayout.Navigate(anchorFrame());
                        });
                    }
                    catch
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(LoadAnchor), (obj) =>
                {
                    try
                    {
                        if (obj is LoadAnchor == false)
                            return;

                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // Builds and caches the anchor page without navigating to it, then
                            // posts ReqAnchorOk once the page has been created.
                            anchorFrame();
                            CommImpl.Impl.PostMessage(new ReqAnchorOk());
                        });
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }
        private void RootFrameView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The match is case-sensitive and may be any part of the text; with no config file
                // the default "zenterix" opens the viewing page.
                if (GetSourceFrom().Contains("presenter"))
                {
                    CommImpl.Impl.PostMessage(new GoAnchor());
                }
                else
                {
                    viewFrameLayout.Navigate(viewFrame());
                }

                // Creates and caches the watching page ahead of the first GoWatch; the returned
                // page is not used here.
                watchFrame();

                // Assigned after the GoAnchor post above, so a handler that runs during that post
                // still sees vm as null.
                vm = this.DataContext as MainViewModel;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the text of the first Source child of the root element, or "zenterix" if the
        /// file is missing or has no such element. The path depends on the current directory, not
        /// on where the executable is located.
        /// </summary>
        private string GetSourceFrom()
        {
            string as_source = "zenterix";
            try
            {
                string folderPath = Environment.CurrentDirectory + "\\Config\\SourceFrom.xml";
                if (File.Exists(folderPath))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, Load does not fetch external resources such as DTDs or
                    // entities that the file references.
                    doc.XmlResolver = null;
                    doc.Load(folderPath);
                    // Only direct children of the root element are checked, and the first Source
                    // element wins even if its text is empty.
                    foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                    {
                        if (node.Name == "Source")
                        {
                            as_source = node.InnerText;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return as_source;
        }

        private Page viewFrame()
        {
            // A null lookup leaves the cache empty, so this call returns null and the next call
            // tries again.
            if (_viewFrame == null)
            {
                IZenterixComponent com = IZenterixComponent.GetComAction("viewframe");
                if(com != null)
                    _viewFrame = com.CreatePage();
            }
            return _viewFrame;
        }

        private Page watchFrame()
        {
            if (_watchFrame == null)
            {
                IZenterixComponent com = IZenterixComponent.GetComAction("watchframe");
                if (com != null)
                    _watchFrame = com.CreatePage();
            }
            return _watchFrame;
        }

        private Page anchorFrame()
        {
            if (_anchorFrame == null)
            {
                IZenterixComponent com = IZenterixComponent.GetComAction("anchorframe");
                if (com != null)
                    _anchorFrame = com.CreatePage();
            }
            return _anchorFrame;
        }

    
    }
}

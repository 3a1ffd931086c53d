/*
 * A WPF page whose inner frame shows one plug-in page at a time and switches between them when the
 * view model's navigation actions fire. Those actions are filled in only on Loaded, which then
 * navigates to the view page and also builds the watch page. Each action moves to the UI thread
 * through DispatcherHelper and navigates to a page from a lazy loader. Each loader finds a type by
 * reflection in a DLL and caches the page it builds, so every later navigation reuses that
 * instance.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.RootFrame.ViewModel;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RootFrame
{
    /// <summary>
    /// RootFrame.xaml 的交互逻辑
    /// </summary>
    public partial class RootFrame : Page
    {
        /// <summary>
        /// Assigned to DataContext before InitializeComponent, so XAML bindings resolve against it
        /// as soon as they are created.
        /// </summary>
        private RootFrameViewModel vm;

        /// <summary>
        /// Once a loader sets one of these page fields it is never replaced.
        /// </summary>
        private Page _viewFrame;

        private Page _watchFrame;

        private Page _anchorFrame;

        private Page _associationFrame;

        public RootFrame()
        {
            vm = new RootFrameViewModel();

            DataContext = vm;

            InitializeComponent();

            // WPF can raise Loaded again if the page is re-added to the tree; the actions are then
            // reassigned and navigation repeats, but the cached pages keep the DLLs from being
            // searched again.
            Loaded += (s, e) =>
            {
                //注册命令
                _initAction();

                _init();
            };
        }

        private void _init()
        {
            try
            {
                // A failure here also skips the watch preload, since both calls share one try.
                viewFrame.Navigate(_loadViewFrame());

                //加载观看Frame
                //以防为解决在主界面直接跳转推广窗口的时候，观看窗口的广播消息无法接收的BUG
                _loadWatchFrame(); 

            }
            catch (Exception)
            {
            }

        }

        private void _initAction()
        {
            try
            {
                // Runs on whichever thread calls the bus handler; CheckBeginInvokeOnUI runs the
                // body inline when already on the UI thread and queues it otherwise.
                vm.GoViewFrameAction = () =>
                {
                    // A null UIDispatcher makes lock throw ArgumentNullException, which the view
                    // model's handler catches; the lock spans only the scheduling call, not queued
                    // work.
                    lock (DispatcherHelper.UIDispatcher)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                // The loader returns the cached instance, so this reference check
                                // skips navigation when the view page is already shown.
                                if (viewFrame.Content != _loadViewFrame())
                                {
                                    viewFrame.Navigate(_loadViewFrame());
                                }
                            }
                            catch (System.Exception)
                            {
                            }

                        });
                    }
                };

                // There is no content check here, so each request navigates even if the watch page
                // is already shown.
                vm.GoWatchFrameAction = () =>
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        viewFrame.Navigate(_loadWatchFrame());
                    });
                };


                vm.GoAnchorFrameAction = () =>
                {

                    lock (DispatcherHelper.UIDispatcher)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            viewFrame.Navigate(_loadAnchorFrame());
                        });
                    }

                };

                vm.GoAssociationFrameAction = () =>
                {

                    lock (DispatcherHelper.UIDispatcher)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            viewFrame.Navigate(_loadAssociationFrame());
                        });
                    }

                };
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Each loader runs once per page: it loads the DLL from the "Local" folder under the
        /// current directory, finds the first type named FrameImpl and has it make its
        /// page. If no such type exists, or the result is not a Page, the field stays null
        /// and the lookup runs again on the next call.
        /// </summary>
        private Page _loadViewFrame()
        {
            if (_viewFrame == null)
            {
                // A missing DLL or a type that fails to load makes LoadFile or GetTypes throw;
                // nothing here catches, so the caller's handler decides what happens.
                foreach (var i in Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.dll")).GetTypes())
                {
                    if (i.Name == "FrameImpl")
                    {
                        // The frames are components: a static CreateInstance and the instance's CreatePage.
                        MethodInfo method = i.GetMethod("CreateInstance");

                        // If either method is missing, GetMethod returns null and the Invoke on it
                        // throws NullReferenceException.
                        _viewFrame = i.GetMethod("CreatePage").Invoke(method.Invoke(null, null), null) as Page;

                        break;
                    }
                }
            }

            return _viewFrame;
        }

        private Page _loadWatchFrame()
        {
            if (_watchFrame == null)
            {
                foreach (var i in Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.dll")).GetTypes())
                {
                    if (i.Name == "FrameImpl")
                    {
                        // The frames are components: a static CreateInstance and the instance's CreatePage.
                        MethodInfo method = i.GetMethod("CreateInstance");

                        _watchFrame = i.GetMethod("CreatePage").Invoke(method.Invoke(null, null), null) as Page;

                        break;
                    }
                }
            }

            return _watchFrame;
        }


        private Page _loadAnchorFrame()
        {
            if (_anchorFrame == null)
            {
                foreach (var i in Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.AnchorFrame.dll")).GetTypes())
                {
                    // The anchor frame's page is a UserControl; a Page holds it.
                    if (i.Name == "AnchorPage")
                    {
                        // Wrapping the control in a new Page means that once AnchorPage is found
                        // the field is never left null; the type needs a parameterless
                        // constructor.
                        _anchorFrame = new Page() { Content = Activator.CreateInstance(i) };

                        break;
                    }
                }
            }

            return _anchorFrame;
        }

        private Page _loadAssociationFrame()
        {
            if (_associationFrame == null)
            {
                // The guild plug-in sits in the client folder, where PluginService loads it too.
                foreach (var i in Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zenterix.Association.dll")).GetTypes())
                {
                    if (i.Name == "AssociationPage")
                    {
                        // Needs a parameterless constructor; Activator.CreateInstance throws
                        // MissingMethodException otherwise.
                        _associationFrame = Activator.CreateInstance(i) as Page;

                        break;
                    }
                }
            }

            return _associationFrame;
        }
    }
}

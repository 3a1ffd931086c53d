/*
 * Hosts rootFrame and switches its content among pages that come from separately built assemblies.
 * The constructor creates the view model, makes it the DataContext, calls Init to subscribe to the
 * bus, wires the Go* callbacks and finally shows the home page. Each loader creates its page by
 * reflection the first time it is needed and caches it in a field, so later navigations reuse the
 * same page instance. Requests from the view model are moved to the UI dispatcher before loading,
 * and _goPage then navigates only when the page differs from the current content. Any failure is
 * swallowed and leaves the frame on its current page.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ViewFrame
{
    public partial class ViewPage : Page
    {
        /// <summary>
        /// The view model is owned by this page, which assigns its callbacks; the view model only
        /// raises them.
        /// </summary>
        private ViewModel.ViewViewModel vm;

        public ViewPage()
        {
            InitializeComponent();

            vm = new ViewModel.ViewViewModel();

            this.DataContext = vm;
            // Init runs before _initAction, so a message that arrives between the two finds null
            // callbacks and is dropped.
            vm.Init();

            _initAction();
            // The home page is shown last, after every callback is wired.
            _init();
        }

        private void _initAction()
        {
            // Loading and navigation both run inside the UI-thread callback, so pages are created
            // on the dispatcher thread that the frame uses, as WPF elements require.
            vm.GoHomeAction = new Action(() =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _goPage(_loadHomePage());
                    });
                }
                catch (Exception){}
            });

            // Competition, the _loadDorvaLia page, class, history and subscribe follow the same
            // pattern: load or reuse the cached page on the UI thread, then navigate.
            vm.GoCompetitionAction = new Action(() =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _goPage(_loadCompetitionPage());
                    });
                }
                catch (Exception) { }
            });

            vm.GoAlteNiaAction = new Action(() =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _goPage(_loadDorvaLia());
                    });
                }
                catch (Exception) { }
            });

            vm.GoClassAction = new Action(() =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _goPage(_loadClassPage());
                    });
                }
                catch (Exception) { }
            });

            // This callback receives the whole GoLives message, because _loadLivesPage may need to
            // post it again. Payloads of any other type are ignored.
            vm.GoLivesAction = new Action<object>((obj) =>
                {
                    try
                    {
                        MessageBus.CmdPage.ViewType.GoLives cmd = obj as MessageBus.CmdPage.ViewType.GoLives;

                        if (cmd != null)
                        {
                            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    _goPage(_loadLivesPage(cmd));
                                });
                        }
                    }
                    catch(Exception){}
                });
            // The search key is passed through unchanged and may be null; it is only used when the
            // search page is created for the first time.
            vm.GoSearchAction = new Action<string>((sSearchKey) =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            _goPage(_loadSearchPage(sSearchKey));
                        });
                }
                catch (Exception) { }
            });

            vm.GoHistoryAction = new Action(() =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _goPage(_loadHistoryPage());
                    });
                }
                catch (Exception) { }
            });

            vm.GoSubscribeAction = new Action(() =>
            {
                try
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _goPage(_loadSubscribePage());
                    });
                }
                catch (Exception) { }
            });

        }

        /// <summary>
        /// Callers pass whatever a loader returned, so null here means the page could not be
        /// loaded, and nothing happens.
        /// </summary>
        private void _goPage(Page navPage)
        {
            try
            {
                if (navPage == null)
                {
                    return;
                }

                // Calls that reach this point are serialized by locking the shared UI dispatcher
                // object, so the content check below and the scheduling of Navigate happen
                // together for each caller.
                lock(GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher)
                {
                    // Asking for the page that is already displayed schedules no navigation, so
                    // repeated requests for the same page add nothing.
                    if(rootFrame.Content != navPage)
                    {      
                        // Callers already on the UI thread run Navigate at once through
                        // CheckBeginInvokeOnUI; other threads have it queued to the dispatcher.
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            rootFrame.Navigate(navPage);
                        }); 
                    }
                }      
            }
            catch (Exception){}
        }

        private void _init()
        {
            try
            {
                 // The start-up navigation goes straight to the home page; it does not post a
                 // GoHome message, so no report event is sent here.
                 _goPage(_loadHomePage());
            }
            catch (Exception){}
        }

        /// <summary>
        /// This loader creates the home page on first use from the Local subfolder: the first type
        /// named PageImpl is found and its static, parameterless CreatePage is called. A missing
        /// assembly or type, or a result that is not a Page, leaves the field null, so null is
        /// returned and the next call tries again.
        /// </summary>
        private Page _loadHomePage()
        {
            try
            {
                if (_homePage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.HomePageEx.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "PageImpl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreatePage");
                            _homePage = mf.Invoke(null, null) as Page;
                            break;
                        }
                    }
                }
            }
            catch(Exception){}

            return _homePage;
        }

        /// <summary>
        /// The competition page uses the same load-once-and-cache steps as _loadHomePage, from its
        /// own assembly in Local.
        /// </summary>
        private Page _loadCompetitionPage()
        {
            try
            {
                if (_competitionPage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.CompetitionPage.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "PageImpl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreatePage");
                            _competitionPage = mf.Invoke(null, null) as Page;
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }

            return _competitionPage;
        }

        /// <summary>
        /// This page also uses the PageImpl.CreatePage lookup and caches its result in _dorvaLia.
        /// </summary>
        private Page _loadDorvaLia()
        {
            try
            {
                if (_dorvaLia == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.DorvaLia.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "PageImpl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreatePage");
                            _dorvaLia = mf.Invoke(null, null) as Page;
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }

            return _dorvaLia;
        }

        /// <summary>
        /// The class page uses the same PageImpl.CreatePage lookup and caching as the other
        /// ViewFrame pages.
        /// </summary>
        private Page _loadClassPage()
        {
            try
            {
                if (_classPage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.ClassPage.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "PageImpl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreatePage");
                            _classPage = mf.Invoke(null, null) as Page;
                            break;
                        }
                    }
                }
            }
            catch (Exception){}
            return _classPage;
        }

        /// <summary>
        /// The subscribe assembly uses a type named Impl with a static CreateFrame method instead
        /// of PageImpl.CreatePage, and its result must still be a Page to be cached.
        /// </summary>
        private Page _loadSubscribePage()
        {
            try
            {
                if (_subscribePage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.Subscribe.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "Impl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreateFrame");
                            _subscribePage = mf.Invoke(null, null) as Page;
                            break;
                        }
                    }
                }   
            }
            catch(Exception){}
            return _subscribePage;
        }

        /// <summary>
        /// The history page uses the same Impl.CreateFrame lookup as the subscribe page.
        /// </summary>
        private Page _loadHistoryPage()
        {
            try
            {
                if (_historyPage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.HistoryRecord.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "Impl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreateFrame");
                            _historyPage = mf.Invoke(null, null) as Page;
                            break;
                        }
                    }
                }
            }
            catch(Exception){}
            return _historyPage;
        }

        /// <summary>
        /// The GoLives request is posted again only when the page is first created; on later calls
        /// the cached page is returned without posting.
        /// </summary>
        private Page _loadLivesPage(MessageBus.CmdPage.ViewType.GoLives cmd)
        {
            try
            {
                if (_livesPage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.LivesPage.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "PageImpl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreatePage");
                            // The field is set before posting, so if the re-posted GoLives comes
                            // back through the view model's own handler, the nested call finds the
                            // cached page and does not load or post again.
                            _livesPage = mf.Invoke(null, null) as Page;

                            MessageBus.CommImpl.Impl.PostMessage(cmd);
             
                            break;
                        }
                    }
                }
            }
            catch(Exception){}

            return _livesPage;
        }

        /// <summary>
        /// Like the lives page, the search page gets its key through the bus only when it is first
        /// created; later searches return the cached page without sending the new key.
        /// </summary>
        private Page _loadSearchPage(string sSearchKey)
        {
            try
            {
                if (_searchPage == null)
                {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.SearchPage.dll"));
                    foreach (System.Type t1 in assembly.GetTypes())
                    {
                        if (t1.Name == "PageImpl")
                        {
                            System.Reflection.MethodInfo mf = t1.GetMethod("CreatePage");
                            _searchPage = mf.Invoke(null, null) as Page;

                            // A new GoSearch is built from the key and posted after _searchPage is
                            // set. If it reaches the view model's handler again, the nested load
                            // returns the cached page instead of repeating this step.
                            MessageBus.CmdPage.ViewType.GoSearch cmd = new MessageBus.CmdPage.ViewType.GoSearch();
                            cmd.sSearchKey = sSearchKey;
                            MessageBus.CommImpl.Impl.PostMessage(cmd);

                            break;
                        }
                    }
                }
            }
            catch (Exception){}

            return _searchPage;
        }

        /// <summary>
        /// Each cached page is null until its loader succeeds and is never reset afterwards, so
        /// each page instance lives as long as this ViewPage.
        /// </summary>
        private Page _homePage;
        private Page _competitionPage;
        private Page _livesPage;
        private Page _classPage;
        private Page _searchPage;
        private Page _historyPage;
        private Page _subscribePage;
        private Page _dorvaLia;
    }
}

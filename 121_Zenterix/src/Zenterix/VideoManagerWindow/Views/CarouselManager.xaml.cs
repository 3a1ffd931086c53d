/*
 * Code-behind for the carousel video list panel: it edits play order, selection, search, the title
 * mode and the cover mode, and pushes title and cover changes to the server. Every handler
 * resolves the view model lazily from DataContext into the vm field, then works on vm.CarouselList
 * and the flags and counters the view model exposes. Reorders renumber the 1-based sIndex strings
 * and re-run the search, so that SearchResultList keeps up with CarouselList. Title and cover
 * changes first query the current play status and send the new setting only while a carousel is
 * playing, showing the outcome as a toast on the UI thread. Nearly every handler swallows
 * exceptions, so a failure leaves the state as it was at that point and reports nothing.
 */
using Zenterix.VideoManagerWindow.UI;
using Zenterix.VideoManagerWindow.ViewModel;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.UI;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// CarouselManager.xaml 的交互逻辑
    /// </summary>
    public partial class CarouselManager : UserControl
    {
        /// <summary>
        /// View model cached from DataContext on first use. It is assigned only while null, so a
        /// later DataContext change keeps the first view model.
        /// </summary>
        private VideoManagerMainViewModel vm;

        /// <summary>
        /// Turns on layout rounding for the control and hooks DataContext changes so the view model
        /// callbacks get installed once a context arrives.
        /// </summary>
        public CarouselManager()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            // InitAction cannot run in the constructor because DataContext is normally not set yet
            // at that point.
            DataContextChanged += CarouselManager_DataContextChanged;
        }

        /// <summary>
        /// Runs InitAction on each DataContext change. Any exception is dropped, so a failed setup
        /// just leaves the view model callbacks unset.
        /// </summary>
        private void CarouselManager_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                InitAction();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Gives the view model two callbacks into this view: one scrolls the list to a given row,
        /// the other unticks the select-all box. Both are replaced each time this runs.
        /// </summary>
        private void InitAction()
        {
            try
            {
                // The existing vm is kept if one is already cached, so the callbacks always go to
                // the first view model seen.
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm != null)
                {
                    // Takes the row number as an object and parses its string form. A null
                    // argument does nothing.
                    vm.ScrollViewerAction = (obj) =>
                    {
                        try
                        {
                            if (obj == null)
                            {
                                return;
                            }
                            // A value that is not an integer makes int.Parse throw, which the
                            // catch below absorbs, so nothing scrolls.
                            int index = int.Parse(obj.ToString());
                            // Rows 1 and 2 leave the scroll position alone. From row 3 the offset
                            // is (index - 2) * 40: index 5 gives 3 * 40 = 120.
                            if (index > 2)
                            {
                                int offset = (index - 2) * 40;
                                ListSv.ScrollToVerticalOffset(offset);
                            }
                        }
                        catch (Exception)
                        { }
                    };

                    // Lets the view model clear the select-all box without touching the control
                    // directly.
                    vm.AllSelectUnCheckedAction = () =>
                    {
                        try
                        {
                            // The change is posted to the UI thread because the caller may be on
                            // another thread and the CheckBox must be set on the dispatcher.
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    selectAll.IsChecked = false;
                                }
                                catch (Exception)
                                { }
                            });
                        }
                        catch (Exception)
                        { }
                    };
                }
            }
            catch (Exception)
            { }
        }

        #region 顶部亮点

        /// <summary>
        /// 标题设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Title_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // While the control is collapsed, title radio changes neither report a click nor
                // change the title settings.
                if (Visibility == Visibility.Collapsed)
                {
                    return;
                }
                ImageTextRadio obj = sender as ImageTextRadio;
                if (obj == null)
                {
                    return;
                }

                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm != null)
                {
                    // temp is the object read from vm.PlayTitle. Edits made through it below are
                    // undone by hand if the user cancels.
                    CarouselTitle temp = vm.PlayTitle;
                    bool checkAndUpdate = false;
                    // The sender's Name picks the mode: "fixedTitle" sets iTitleType 0,
                    // "autoTitle" sets 1. Re-checking the current mode returns early, with no
                    // report and no update.
                    if (obj.Name == "fixedTitle")
                    {
                        if (vm.PlayTitle.iTitleType == 0)
                        {
                            return;
                        }
                        vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/FixedTittle");

                        // The old type and text are saved so a cancelled dialog can restore both.
                        int oldoption = temp.iTitleType;
                        string oldContent = temp.sTitle;
                        temp.iTitleType = 0;
                        // Only during carousel playback does fixed mode open the title input
                        // dialog. Otherwise the type changes locally and nothing is sent.
                        if (vm.isPlayingCarousel)
                        {
                            // ShowDialog blocks until the dialog closes. .Value takes its bool?
                            // result, and checkAndUpdate is true only when the dialog result is
                            // true.
                            checkAndUpdate = new InputTitleWnd()
                            {
                                Owner = vm.mainWindow,
                            }.ShowDialog().Value;
                            // If the dialog is cancelled, the type and text go back to their old
                            // values before being written back to PlayTitle below.
                            if (!checkAndUpdate)
                            {
                                temp.iTitleType = oldoption;
                                temp.sTitle = oldContent;
                            }
                        }
                    }
                    else if (obj.Name == "autoTitle")
                    {
                        if (vm.PlayTitle.iTitleType == 1)
                        {
                            return;
                        }
                        // Auto mode needs no input, so it always asks for a server update.
                        // CheckAndUpdateTitle itself sends nothing unless the carousel is playing.
                        vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/UnfixedTittle");
                        temp.iTitleType = 1;
                        checkAndUpdate = true;
                    }
                    // The edited object is assigned back through the PlayTitle setter, whether or
                    // not any change was confirmed.
                    vm.PlayTitle = temp;
                    // The server call comes after the assignment because CheckAndUpdateTitle reads
                    // vm.PlayTitle when it sends.
                    if (checkAndUpdate)
                    {
                        CheckAndUpdateTitle();
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 封面设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cover_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // While the control is collapsed, cover radio changes neither change the cover
                // mode nor send anything.
                if (Visibility == Visibility.Collapsed)
                {
                    return;
                }
                ImageTextRadio obj = sender as ImageTextRadio;
                if (obj == null)
                {
                    return;
                }

                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm != null)
                {
                    // isNeedToUpdate holds the user's confirmation. recoverAndCheck marks that a
                    // refused change has to be reflected back onto the radios.
                    bool isNeedToUpdate = false;
                    bool recoverAndCheck = false;
                    // "liveCover" maps to iUseVideoCover 0 and "videoCover" maps to 1. Choosing
                    // the mode already in effect returns without prompting.
                    if (obj.Name == "liveCover")
                    {
                        if (vm.iUseVideoCover == 0)
                        {
                            return;
                        }

                        int oldoption = vm.iUseVideoCover;
                        // The mode is set before asking. If no carousel is playing, no prompt
                        // appears, isNeedToUpdate stays false and the new mode is kept locally
                        // only.
                        vm.iUseVideoCover = 0;
                        if (vm.isPlayingCarousel)
                        {
                            MsgBoxOption option = new MsgBoxOption
                            {
                                MsgText = $"确认切换封面为 实时直播画面 模式？",
                                CancelVisible = true,
                                ParentWnd = Zenterix.VideoManagerWindow.ViewModel.VideoManagerMainViewModel.Instance().mainWindow,
                            };
                            // The message box reports the user's choice through Act. This flag is
                            // the only path the result takes back into the method.
                            option.Act += (bRet) =>
                            {
                                isNeedToUpdate = bRet;
                            };
                            // isNeedToUpdate is read right after ShowSync, so the code depends on
                            // Act having run before ShowSync returns.
                            MsgBoxService.ShowSync(option);

                            // On refusal the previous mode is put back, and the radio is flagged
                            // to be re-checked, because the clicked radio is already checked at
                            // this point.
                            if (!isNeedToUpdate)
                            {
                                vm.iUseVideoCover = oldoption;
                                recoverAndCheck = true;
                            }
                        }
                    }
                    else if (obj.Name == "videoCover")
                    {
                        if (vm.iUseVideoCover == 1)
                        {
                            return;
                        }

                        int oldoption = vm.iUseVideoCover;
                        // Same flow as the live branch, with mode 1 and the video-cover prompt
                        // text.
                        vm.iUseVideoCover = 1;
                        if (vm.isPlayingCarousel)
                        {
                            MsgBoxOption option = new MsgBoxOption
                            {
                                MsgText = $"确认切换封面为 视频封面 模式？",
                                CancelVisible = true,
                                ParentWnd = Zenterix.VideoManagerWindow.ViewModel.VideoManagerMainViewModel.Instance().mainWindow,
                            };
                            option.Act += (bRet) =>
                            {
                                isNeedToUpdate = bRet;
                            };
                            MsgBoxService.ShowSync(option);
                            if (!isNeedToUpdate)
                            {
                                vm.iUseVideoCover = oldoption;
                                recoverAndCheck = true;
                            }
                        }
                    }

                    // Re-checks the radio that matches the restored mode. Checking it raises
                    // Cover_Checked again, but that call hits the early return because the mode
                    // already matches.
                    if (recoverAndCheck)
                    {
                        if (vm.iUseVideoCover == 1)
                        {
                            videoCover.IsChecked = true;
                        }
                        else if (vm.iUseVideoCover == 0)
                        {
                            liveCover.IsChecked = true;
                        }
                    }
                    // The server update is sent only after a confirmed change during playback.
                    if (isNeedToUpdate)
                    {
                        CheckAndUpdateCover();
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sends vm.PlayTitle to the server, but only when a status query succeeds and says the
        /// carousel is playing. Otherwise nothing is sent and nothing is shown.
        /// </summary>
        private void CheckAndUpdateTitle()
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                // The status query is asynchronous. Its callback decides whether to continue, and
                // its other values are ignored.
                VideoNetServiceImpl.Instance().GetCurrentPlayStatus((bIsSuccess, bIsPlaying, objRespone, switchCover) =>
                {
                    try
                    {
                        if (bIsSuccess)
                        {
                            // The continuation is posted to the UI thread because the later toast
                            // windows need the dispatcher.
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    if (bIsPlaying)
                                    {
                                        // The title type and text are read here, when the status
                                        // reply arrives, not when CheckAndUpdateTitle was called.
                                        VideoNetServiceImpl.Instance().SetCarouselTitle(vm.PlayTitle.iTitleType, vm.PlayTitle.sTitle, (bIsSuccessed, msg) =>
                                        {
                                            // The set-title result is also posted to the UI
                                            // thread. Success shows a fixed message; failure shows
                                            // the server's msg text in the same kind of toast.
                                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                                            {
                                                try
                                                {
                                                    if (bIsSuccessed)
                                                    {
                                                        new ToastWnd
                                                        {
                                                            Owner = vm.mainWindow,
                                                        }.ShowToastWindow(1.5, "修改标题成功");
                                                    }
                                                    else
                                                    {
                                                        new ToastWnd
                                                        {
                                                            Owner = vm.mainWindow,
                                                        }.ShowToastWindow(1.5, msg);
                                                    }
                                                }
                                                catch (Exception)
                                                { }
                                            });
                                        });
                                    }
                                }
                                catch (Exception)
                                { }
                            });
                        }
                    }
                    catch (Exception)
                    { }
                });
            }
            catch (Exception e)
            {
                // Only exceptions thrown while starting the request reach this log. Errors inside
                // the callbacks are swallowed by their own try blocks.
                LogHelper.LogError($"CheckAndUpdateTitle{e.Message}");
            }
        }

        /// <summary>
        /// Same flow as CheckAndUpdateTitle: check play status, then, only if playing, send
        /// vm.iUseVideoCover and toast the result on the UI thread.
        /// </summary>
        private void CheckAndUpdateCover()
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                VideoNetServiceImpl.Instance().GetCurrentPlayStatus((bIsSuccess, bIsPlaying, objRespone, switchCover) =>
                {
                    try
                    {
                        if (bIsSuccess)
                        {
                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    if (bIsPlaying)
                                    {
                                        // The cover mode is read when the status reply arrives, so
                                        // a later radio change made before then is the one that
                                        // gets sent.
                                        VideoNetServiceImpl.Instance().SetCarouselCover(vm.iUseVideoCover, (bIsSuccessed, msg) =>
                                        {
                                            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                                            {
                                                try
                                                {
                                                    if (bIsSuccessed)
                                                    {
                                                        new ToastWnd
                                                        {
                                                            Owner = vm.mainWindow,
                                                        }.ShowToastWindow(1.5, "修改封面成功");
                                                    }
                                                    else
                                                    {
                                                        new ToastWnd
                                                        {
                                                            Owner = vm.mainWindow,
                                                        }.ShowToastWindow(1.5, msg);
                                                    }
                                                }
                                                catch (Exception)
                                                { }
                                            });
                                        });
                                    }
                                }
                                catch (Exception)
                                { }
                            });
                        }
                    }
                    catch (Exception)
                    { }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError($"CheckAndUpdateCover{e.Message}");
            }
        }

        #endregion 顶部亮点

        /// <summary>
        /// Key handler for the per-row order box. It lets only digits and editing keys through, and
        /// on Enter moves the row to the typed 1-based position.
        /// </summary>
        private void inputBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Top-row digit keys count only without Shift, so the symbols on those keys are
                // blocked. Numpad digits, Back, Delete, Left, Right and Enter pass through.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                   || ((e.Key >= Key.D0 && e.Key <= Key.D9) && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                   || e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Enter)
                {
                    e.Handled = false;
                }
                else
                {
                    // Marking the event handled stops the TextBox from taking the key. The code
                    // below still runs, but it acts only on Enter.
                    e.Handled = true;
                }

                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                TextBox obj = sender as TextBox;
                if (obj == null)
                {
                    return;
                }
                CarouselVideoListItem listItem = obj.Tag as CarouselVideoListItem;
                if (listItem == null)
                {
                    return;
                }

                if (e.Key == Key.Enter)
                {
                    // Enter always leaves input mode and clears the box, even when the typed value
                    // is then rejected.
                    listItem.bIsInputIndex = false;
                    string value = obj.Text;
                    obj.Text = "";
                    if (string.IsNullOrEmpty(value))
                    {
                        return;
                    }

                    // Every character must be an ASCII digit. Pasted text containing anything else
                    // leaves the order unchanged.
                    char[] chs = new char[value.Length];
                    chs = value.ToCharArray();
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (chs[i] < '0' || chs[i] > '9')
                        {
                            return;
                        }
                    }
                    try
                    {
                        // A digit string too large for int makes int.Parse throw. The inner catch
                        // drops it and nothing moves.
                        int nextIndex = int.Parse(value);
                        int changeIndex = int.Parse(listItem.sIndex);
                        // Zero and the row's own position are ignored. sIndex is the row's current
                        // 1-based position.
                        if (nextIndex != changeIndex && nextIndex > 0)
                        {
                            // The item at sIndex - 1 must be this same video (same sVid), so a
                            // stale sIndex cannot move the wrong row.
                            if (listItem.sVid == vm.CarouselList[changeIndex - 1].sVid)
                            {
                                vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Order/FillIn");
                                // Any position at or past the count goes to the end. With 5 rows,
                                // typing 9 or 5 appends the row as row 5.
                                if (nextIndex >= vm.CarouselList.Count)
                                {
                                    vm.CarouselList.RemoveAt(changeIndex - 1);
                                    vm.CarouselList.Add(listItem);
                                }
                                else
                                {
                                    // After the removal, inserting at nextIndex - 1 leaves the row
                                    // at the typed position. For row 4 of 5 typed as 2: remove
                                    // index 3, insert at index 1.
                                    vm.CarouselList.RemoveAt(changeIndex - 1);
                                    vm.CarouselList.Insert(nextIndex - 1, listItem);
                                }

                                // Every row is renumbered from its new place, so sIndex stays
                                // equal to its 1-based position.
                                for (int i = 0; i < vm.CarouselList.Count; i++)
                                {
                                    vm.CarouselList[i].sIndex = (i + 1).ToString();
                                }
                            }
                            // When a search is active, the result list is rebuilt so it shows the
                            // new order.
                            if (vm.bIsSearching)
                            {
                                _Search();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Leaving the order box throws away whatever was typed and closes input mode for that row,
        /// so only Enter commits a new position.
        /// </summary>
        private void inputBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                TextBox obj = sender as TextBox;
                if (obj == null)
                {
                    return;
                }
                CarouselVideoListItem listItem = obj.Tag as CarouselVideoListItem;
                if (listItem == null)
                {
                    return;
                }
                obj.Text = "";
                listItem.bIsInputIndex = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives the order box keyboard focus when it becomes visible, so the user can type at
        /// once.
        /// </summary>
        private void inputBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is boxed, and its string form is compared with "True" to detect the box
                // becoming visible.
                if (e.NewValue.ToString() == bool.TrueString)
                {
                    TextBox obj = sender as TextBox;
                    if (obj == null)
                    {
                        return;
                    }
                    obj.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts one more selected row. Only checkboxes whose Tag holds a list item are counted.
        /// </summary>
        private void UiCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                UiCheckBox obj = sender as UiCheckBox;
                if (obj == null)
                {
                    return;
                }

                CarouselVideoListItem listItem = obj.Tag as CarouselVideoListItem;
                if (listItem == null)
                {
                    return;
                }

                // The counter is only ever adjusted by one here, so it relies on each Checked
                // being paired with a later Unchecked.
                vm.iSelectItemCount += 1;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts one fewer selected row and then asks the view model to refresh the list after the
        /// deselection.
        /// </summary>
        private void UiCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                UiCheckBox obj = sender as UiCheckBox;
                if (obj == null)
                {
                    return;
                }

                CarouselVideoListItem listItem = obj.Tag as CarouselVideoListItem;
                if (listItem == null)
                {
                    return;
                }

                vm.iSelectItemCount -= 1;
                vm.UpdateListAfterOperateCancel();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clicking the playing item's cover reports the click and opens that item's room page in
        /// the default browser.
        /// </summary>
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Cover");

                if (vm.PlayingItemInfo != null)
                {
                    // An empty room id skips the open. The click is still reported, because
                    // reporting happens first.
                    if (vm.PlayingItemInfo.sRoomId != "")
                    {
                        string roomurl = "";
                        // The FXService development flag picks the test host instead of the
                        // production host. The room id is appended to either host.
                        if (FXService.Instance.bDevEnv)
                        {
                            roomurl = "https://test-www.streamsite.example/" + vm.PlayingItemInfo.sRoomId;
                        }
                        else
                        {
                            roomurl = "https://www.streamsite.example/" + vm.PlayingItemInfo.sRoomId;
                        }
                        // UseShellExecute makes the OS open the address with its default handler
                        // rather than start it as a program.
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = roomurl,
                            UseShellExecute = true,
                        });
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Enter in the search box behaves like the search button: it reports the click and filters
        /// the list.
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    if (vm == null)
                    {
                        vm = DataContext as VideoManagerMainViewModel;
                    }

                    if (vm == null)
                    {
                        return;
                    }
                    vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Search");
                    _Search();
                }
            }
            catch (Exception)
            {
            }
        }

        private void searchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Search");
                _Search();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds SearchResultList from the CarouselList items whose sVideoTitle contains the
        /// search text. Empty search text returns without changing any state.
        /// </summary>
        private void _Search()
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(tbSearch.Text))
                {
                    return;
                }
                string temp = tbSearch.Text;

                // Search mode is switched on and the results are cleared before filtering. An
                // exception during filtering therefore leaves an empty result list.
                vm.bIsSearching = true;
                vm.SearchResultList = new ObservableCollection<CarouselVideoListItem>();

                ObservableCollection<CarouselVideoListItem> templist = new ObservableCollection<CarouselVideoListItem>();
                for (int i = 0; i < vm.CarouselList.Count; i++)
                {
                    // IndexOf(string) does a case-sensitive, culture-sensitive match. Typing "cat"
                    // finds "my cat" but not "Cat".
                    if (vm.CarouselList[i].sVideoTitle.IndexOf(temp) != -1)
                    {
                        templist.Add(vm.CarouselList[i]);
                    }
                }

                // The filled list replaces the collection in one assignment, not by adding to the
                // bound collection item by item.
                vm.SearchResultList = templist;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the search box, leaves search mode, empties the results, then lets the view model
        /// refresh the list.
        /// </summary>
        private void cancelSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                tbSearch.Text = "";
                vm.bIsSearching = false;
                vm.SearchResultList = new ObservableCollection<CarouselVideoListItem>();

                vm.UpdateListAfterOperateCancel();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves a row to the top: each row before it gets its sIndex raised by one, and the row
        /// itself takes index "1".
        /// </summary>
        private void putOnTopBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                UiIconButton obj = sender as UiIconButton;
                if (obj == null)
                {
                    return;
                }

                CarouselVideoListItem listItem = obj.Tag as CarouselVideoListItem;
                if (listItem == null)
                {
                    return;
                }

                vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Order/SetTop");
                // The walk stops at the matching sVid. If the item is at position 3, rows 1 and 2
                // become 2 and 3 and it becomes 1; later rows keep their numbers.
                for (int i = 0; i < vm.CarouselList.Count; i++)
                {
                    if (listItem.sVid == vm.CarouselList[i].sVid)
                    {
                        vm.CarouselList.RemoveAt(i);
                        listItem.sIndex = "1";
                        vm.CarouselList.Insert(0, listItem);
                        break;
                    }
                    else
                    {
                        // This relies on each sIndex parsing as an integer. A bad value throws and
                        // stops the walk with the earlier rows already renumbered.
                        int index = int.Parse(vm.CarouselList[i].sIndex);
                        vm.CarouselList[i].sIndex = (index + 1).ToString();
                    }
                }

                if (vm.bIsSearching)
                {
                    _Search();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Puts a row into order-input mode, but only if a row with the same sVid is still in
        /// CarouselList.
        /// </summary>
        private void OpenInputBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }
                UiIconButton obj = sender as UiIconButton;
                if (obj == null)
                {
                    return;
                }

                CarouselVideoListItem listItem = obj.Tag as CarouselVideoListItem;
                if (listItem == null)
                {
                    return;
                }

                for (int i = 0; i < vm.CarouselList.Count; i++)
                {
                    if (listItem.sVid == vm.CarouselList[i].sVid)
                    {
                        listItem.bIsInputIndex = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks every row and sets the selected count to the full list size, not to the count of
        /// rows that changed.
        /// </summary>
        private void selectAll_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                for (int i = 0; i < vm.CarouselList.Count; i++)
                {
                    vm.CarouselList[i].bIsChecked = true;
                }
                // The count is set directly. It replaces whatever the per-row Checked increments
                // added while the loop ran.
                vm.iSelectItemCount = vm.CarouselList.Count;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unchecks every row, resets the selected count to zero, then refreshes the list through
        /// the view model.
        /// </summary>
        private void selectAll_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                for (int i = 0; i < vm.CarouselList.Count; i++)
                {
                    vm.CarouselList[i].bIsChecked = false;
                }

                vm.iSelectItemCount = 0;
                vm.UpdateListAfterOperateCancel();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Leaves order-editing mode and puts back the list saved in OldCarouselList, dropping any
        /// reorder done since.
        /// </summary>
        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                vm.ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Order/Cancle");
                vm.bIsChangingIndex = false;

                // CarouselList now refers to the OldCarouselList object itself; nothing is copied
                // here.
                vm.CarouselList = vm.OldCarouselList;

                // The search is re-run so that search results show the restored order.
                if (vm.bIsSearching)
                {
                    _Search();
                }
                vm.UpdateListAfterOperateCancel();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ties the view model's refresh timers to visibility: showing the panel restarts
        /// UpdateInfoTimer, and hiding it stops both timers.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    vm = DataContext as VideoManagerMainViewModel;
                }

                if (vm == null)
                {
                    return;
                }

                // Without an UpdateInfoTimer nothing is done, and that includes not stopping
                // UpdateProgressBarTimer.
                if (vm.UpdateInfoTimer == null)
                {
                    return;
                }

                // Stopping a running timer before starting it again restarts its interval from the
                // moment the panel is shown.
                if (e.NewValue.ToString() == bool.TrueString)
                {
                    if (vm.UpdateInfoTimer.Enabled)
                    {
                        vm.UpdateInfoTimer.Stop();
                    }
                    vm.UpdateInfoTimer.Start();
                }
                else
                {
                    // On hide, only timers that are running are stopped. UpdateProgressBarTimer is
                    // not restarted when the panel shows again.
                    if (vm.UpdateInfoTimer.Enabled)
                    {
                        vm.UpdateInfoTimer.Stop();
                    }
                    if (vm.UpdateProgressBarTimer.IsEnabled)
                    {
                        vm.UpdateProgressBarTimer.Stop();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clearing the search box by any means leaves search mode, the same way the cancel button
        /// does.
        /// </summary>
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Non-empty text does nothing here; filtering starts only on Enter or the search
                // button.
                if (string.IsNullOrEmpty(tbSearch.Text))
                {
                    if (vm == null)
                    {
                        vm = DataContext as VideoManagerMainViewModel;
                    }

                    if (vm == null)
                    {
                        return;
                    }
                    vm.bIsSearching = false;
                    vm.SearchResultList = new ObservableCollection<CarouselVideoListItem>();

                    vm.UpdateListAfterOperateCancel();
                }
            }
            catch (Exception)
            { }
        }
    }
}

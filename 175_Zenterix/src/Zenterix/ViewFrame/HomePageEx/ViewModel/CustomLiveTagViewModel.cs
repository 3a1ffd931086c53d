/*
 * Backs a dialog for choosing custom game tags, up to a fixed limit, from the game categories held
 * by GameCategoryManager. The constructor seeds the current selection and then initialises, either
 * at once or from the fetch callback. View commands route clicks to add and delete operations and
 * to page jumps. Any new game source is installed with _SetShowTagGameList and then shown with
 * _JumpToSpecifiedPage, in that order, because the jump reads the list and page count the first
 * call stores. Add and delete run on the UI thread and keep vSelectedGameItemList,
 * dicSelectTagGameIdMap and the visible items' bIsSelected flags in step.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.ViewFrame.HomePageEx.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.ViewFrame.HomePageEx.ViewModel
{
    public partial class CustomLiveTagViewModel : ViewModelBase
    {
        /// <summary>
        /// Category list bound by the view. DoInit replaces it wholesale on the UI thread, so the
        /// binding sees a new collection rather than item changes.
        /// </summary>
        public ObservableCollection<CategoryItem> vAllCategoryList
        {
            get
            {
                return _vAllCategoryList;
            }
            set
            {
                Set("vAllCategoryList", ref _vAllCategoryList, value);
            }
        }

        /// <summary>
        /// Games on the page now shown, at most kOnePageGameCount of them. Only
        /// _JumpToSpecifiedPage assigns it, each time with a freshly built collection.
        /// </summary>
        public ObservableCollection<CategoryGameItemInfo> vCurShowGameItemList
        {
            get
            {
                return _vCurShowGameItemList;
            }
            set
            {
                Set("vCurShowGameItemList", ref _vCurShowGameItemList, value);
            }
        }

        /// <summary>
        /// Games the user has picked, in the order they were added. Its count drives the limit
        /// check and iLeftTagItemCount.
        /// </summary>
        public ObservableCollection<SelectGameItemInfo> vSelectedGameItemList
        {
            get
            {
                return _vSelectedGameItemList;
            }
            set
            {
                Set("vSelectedGameItemList", ref _vSelectedGameItemList, value);
            }
        }

        /// <summary>
        /// Holds the fixed indices 0 to kMaxCustomGameTagCount - 1, so the view can draw one
        /// background slot per possible tag whether or not it is filled.
        /// </summary>
        public ObservableCollection<int> vSelectedGameItemBackgrondList
        {
            get
            {
                return _vSelectedGameItemBackgrondList;
            }
            set
            {
                Set("vSelectedGameItemBackgrondList", ref _vSelectedGameItemBackgrondList, value);
            }
        }

        /// <summary>
        /// Page-number buttons for the window around the current page. It is rebuilt on every jump.
        /// </summary>
        public ObservableCollection<PageTurningInfo> vGamePageTurningList
        {
            get
            {
                return _vGamePageTurningList;
            }
            set
            {
                Set("vGamePageTurningList", ref _vGamePageTurningList, value);
            }
        }


        /// <summary>
        /// Hidden on page 1 and shown on every other page; the next-page flag below mirrors it for
        /// the last page.
        /// </summary>
        public bool bPrePageButtonVisible
        {
            get
            {
                return _bPrePageButtonVisible;
            }
            set
            {
                Set("bPrePageButtonVisible", ref _bPrePageButtonVisible, value);
            }
        }

        public bool bNextPageButtonVisible
        {
            get
            {
                return _bNextPageButtonVisible;
            }
            set
            {
                Set("bNextPageButtonVisible", ref _bNextPageButtonVisible, value);
            }
        }


        /// <summary>
        /// Tags still available, which is kMaxCustomGameTagCount minus the selected count. It
        /// starts at the full limit before any selection is counted.
        /// </summary>
        public int iLeftTagItemCount
        {
            get
            {
                return _iLeftTagItemCount;
            }
            set
            {
                Set("iLeftTagItemCount", ref _iLeftTagItemCount, value);
            }
        }

        /// <summary>
        /// Set once DoInit has run, so a second call, for example from a late fetch callback, does
        /// nothing.
        /// </summary>
        public bool bHasInitData
        {
            get
            {
                return _bHasInitData;
            }
            set
            {
                Set("bHasInitData", ref _bHasInitData, value);
            }
        }

        /// <summary>
        /// True after any add or delete, even when a later action undoes it.
        /// </summary>
        public bool IsModfied()
        {
            return bHasModified;
        }

        /// <summary>
        /// One page-number button. bPageChecked marks the page now shown.
        /// </summary>
        public class PageTurningInfo : ViewModelBase
        {
            private int _iPageNum;
            private bool _bPageChecked;

            public int iPageNum
            {
                get
                {
                    return _iPageNum;
                }
                set
                {
                    Set("iPageNum", ref _iPageNum, value);
                }
            }
            public bool bPageChecked
            {
                get
                {
                    return _bPageChecked;
                }
                set
                {
                    Set("bPageChecked", ref _bPageChecked, value);
                }
            }
        }

        private ObservableCollection<CategoryItem> _vAllCategoryList = new ObservableCollection<CategoryItem>();
        private ObservableCollection<CategoryGameItemInfo> _vCurShowGameItemList = new ObservableCollection<CategoryGameItemInfo>();
        private ObservableCollection<SelectGameItemInfo> _vSelectedGameItemList = new ObservableCollection<SelectGameItemInfo>();
        private ObservableCollection<int> _vSelectedGameItemBackgrondList = new ObservableCollection<int>();
        private ObservableCollection<PageTurningInfo> _vGamePageTurningList = new ObservableCollection<PageTurningInfo>();



        /// <summary>
        /// Starts at the full limit. UpdateLeftCustomTagCount corrects it in DoInit once the seeded
        /// selection is counted.
        /// </summary>
        private int _iLeftTagItemCount = kMaxCustomGameTagCount;
        /// <summary>
        /// Set of selected game IDs; the values are unused. _JumpToSpecifiedPage reads it to set
        /// bIsSelected on each shown item, so it must change together with vSelectedGameItemList.
        /// </summary>
        private Dictionary<int, int> dicSelectTagGameIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Page count for _vCurrentAllGameItems. It is never below 1, even for an empty list.
        /// </summary>
        private int _iPageCount = 1;
        /// <summary>
        /// 1-based page now shown. _JumpToSpecifiedPage updates it, and the previous and next
        /// commands step from it.
        /// </summary>
        private int _iCurrentShowPage = 1;
        /// <summary>
        /// Set by the owner window and used as the parent of the limit message box.
        /// </summary>
        public CustomGameTagWindow CurrentWindow;
        /// <summary>
        /// Holds the category's or search's own list rather than a copy, so bIsSelected writes land
        /// on the shared item objects.
        /// </summary>
        private List<CategoryGameItemInfo> _vCurrentAllGameItems = new List<CategoryGameItemInfo>();
        private bool _bPrePageButtonVisible;
        private bool _bNextPageButtonVisible;

        /// <summary>
        /// Every step is inside a catch-all, so a failure here leaves a partly initialised model
        /// without raising an error.
        /// </summary>
        public CustomLiveTagViewModel(List<HomePageExViewModel.GameTagItem> vSelectedTagItemList)
        {
            try
            {
                // The map keeps each game ID once, while the list gets one entry per input item.
                foreach (HomePageExViewModel.GameTagItem item in vSelectedTagItemList)
                {
                    if (!dicSelectTagGameIdMap.ContainsKey(item.iGameID))
                    {
                        dicSelectTagGameIdMap.Add(item.iGameID, 0);
                    }

                    SelectGameItemInfo gameInfo = new SelectGameItemInfo();
                    gameInfo.sName = item.sName;
                    gameInfo.iGameID = item.iGameID;
                    vSelectedGameItemList.Add(gameInfo);
                }

                // One index per possible tag slot, for example 0 to 14 when the limit is 15.
                var backgrondList = new ObservableCollection<int>();
                for (int i = 0; i < kMaxCustomGameTagCount; ++i)
                {
                    backgrondList.Add(i);
                }
                vSelectedGameItemBackgrondList = backgrondList;

                // When categories are already cached, DoInit runs on this thread. Otherwise it
                // runs later from OnFetchGameCategoryFinish on whatever thread the manager calls
                // back on.
                if (GameCategoryManager.Instance.HasFetched())
                {
                    DoInit();
                }
                else
                {
                    GameCategoryManager.Instance.FetchGameCategory(OnFetchGameCategoryFinish);
                }
            }
            catch
            {
            }
        }

        private bool _bHasInitData;
        private bool bHasModified;

        private RelayCommand<object> _SeletedGameItemDeleteCommand;
        public RelayCommand<object> SeletedGameItemDeleteCommand
        {
            get
            {
                // Each command is built on first access and cached, so the view always binds the
                // same instance. The parameter must be a SelectGameItemInfo; anything else is
                // ignored.
                return _SeletedGameItemDeleteCommand
                    ?? (_SeletedGameItemDeleteCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        SelectGameItemInfo gameItem = obj as SelectGameItemInfo;
                        if (gameItem == null)
                        {
                            return;
                        }

                        DeleteSelectedItem(gameItem.iGameID);
                    }));
            }
        }

        private RelayCommand<object> _CustomCategoryRadioCommand;
        /// <summary>
        /// Switching category shows that category's games from page 1.
        /// </summary>
        public RelayCommand<object> CustomCategoryRadioCommand
        {
            get
            {
                return _CustomCategoryRadioCommand
                    ?? (_CustomCategoryRadioCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        CategoryItem category = obj as CategoryItem;
                        if (category == null)
                        {
                            return;
                        }

                        // If the category's game list is null, the previous list and page count
                        // stay, and the jump re-shows page 1 of it.
                        _SetShowTagGameList(category.vGameItemList);
                        _JumpToSpecifiedPage(1);


                    }));
            }
        }

        private RelayCommand<object> _CategoryGameItemCommand;
        /// <summary>
        /// Toggles a game: a selected one is removed, an unselected one is added, subject to the
        /// limit.
        /// </summary>
        public RelayCommand<object> CategoryGameItemCommand
        {
            get
            {
                return _CategoryGameItemCommand
                    ?? (_CategoryGameItemCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        CategoryGameItemInfo gameItem = obj as CategoryGameItemInfo;
                        if (gameItem == null)
                        {
                            return;
                        }

                        // bIsSelected was last set from dicSelectTagGameIdMap when the page was
                        // built, or by add and delete, so it reflects the current selection.
                        if (gameItem.bIsSelected)
                        {
                            DeleteSelectedItem(gameItem.iGameId);
                        }
                        else
                        {
                            AddSeletedGameItem(gameItem);
                        }
                    }));
            }
        }

        private RelayCommand<object> _PageTurningRadioCommand;
        /// <summary>
        /// Clicking the page already shown does nothing, so the list is not rebuilt.
        /// </summary>
        public RelayCommand<object> PageTurningRadioCommand
        {
            get
            {
                return _PageTurningRadioCommand
                    ?? (_PageTurningRadioCommand = new RelayCommand<object>(
                    (obj) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        PageTurningInfo pageinfo = obj as PageTurningInfo;
                        if (pageinfo == null)
                        {
                            return;
                        }

                        if (_iCurrentShowPage == pageinfo.iPageNum)
                        {
                            return;
                        }

                        _iCurrentShowPage = pageinfo.iPageNum;
                        _JumpToSpecifiedPage(_iCurrentShowPage);
                    }));
            }
        }

        private RelayCommand _PrePageClickCommand;
        /// <summary>
        /// On page 1 the target 0 fails the range check in _JumpToSpecifiedPage, so the click is
        /// ignored. Next-page likewise ignores clicks on the last page.
        /// </summary>
        public RelayCommand PrePageClickCommand
        {
            get
            {
                return _PrePageClickCommand
                    ?? (_PrePageClickCommand = new RelayCommand(() =>
                    {
                        _JumpToSpecifiedPage(_iCurrentShowPage - 1);
                    }));
            }
        }

        private RelayCommand _NextPageClickCommand;
        public RelayCommand NextPageClickCommand
        {
            get
            {
                return _NextPageClickCommand
                    ?? (_NextPageClickCommand = new RelayCommand(() =>
                    {
                        _JumpToSpecifiedPage(_iCurrentShowPage + 1);
                    }));
            }
        }

        /// <summary>
        /// CheckBeginInvokeOnUI runs the action at once on the UI thread and queues it otherwise.
        /// bHasInitData can therefore be true before the category list is shown.
        /// </summary>
        private void DoInit()
        {
            try
            {
                if (bHasInitData)
                {
                    return;
                }

                // The first category starts checked and its games are shown. With no categories,
                // the lists stay empty and only the remaining count is updated.
                ObservableCollection<CategoryItem> vTemp = GameCategoryManager.Instance.GetAllGameCategoryList();
                if (vTemp.Count > 0)
                {
                    vTemp[0].bIsChecked = true;
                    DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                    {
                        vAllCategoryList = vTemp;
                        _SetShowTagGameList(vAllCategoryList[0].vGameItemList);
                        _JumpToSpecifiedPage(1);
                    }));

                }
                // Counts the seeded selection, for example 15 - 4 = 11 when four tags were passed
                // in.
                UpdateLeftCustomTagCount();
                bHasInitData = true;
            }
            catch
            {

            }
        }
        private void OnFetchGameCategoryFinish()
        {
            DoInit();
        }

        /// <summary>
        /// Stores a new game source and computes its page count; it does not refresh the view. A
        /// null list is ignored and the previous source kept.
        /// </summary>
        private void _SetShowTagGameList(List<CategoryGameItemInfo> vGameItemList)
        {
            if (vGameItemList == null)
            {
                return;
            }
            _vCurrentAllGameItems = vGameItemList;

            if (_vCurrentAllGameItems.Count > 0)
            {
                // Ceiling division: 40 games at 18 per page gives (40 + 17) / 18 = 3 pages.
                _iPageCount = (_vCurrentAllGameItems.Count + kOnePageGameCount - 1) / kOnePageGameCount;
            }
            else
            {
                _iPageCount = 1;
            }
        }

        /// <summary>
        /// Builds one page of games plus the page-button window and updates the button flags. Page
        /// numbers outside 1 to _iPageCount are ignored, and exceptions are swallowed.
        /// </summary>
        private void _JumpToSpecifiedPage(int iPageNum)
        {
            try
            {
                if (iPageNum <= 0 || iPageNum > _iPageCount)
                {
                    return;
                }

                ObservableCollection<CategoryGameItemInfo> vCategoryGameItemInfo = new ObservableCollection<CategoryGameItemInfo>();
                if (_iPageCount > 0)
                {
                    // Page 3 of 40 games gives indices 36 to 53, clamped to 36 to 39, which is
                    // four items. An empty list gives 0 to -1 and shows nothing.
                    int iStartIndex = (iPageNum - 1) * kOnePageGameCount;
                    int iEndIndex = iStartIndex + kOnePageGameCount - 1;
                    if (iEndIndex > _vCurrentAllGameItems.Count - 1)
                    {
                        iEndIndex = _vCurrentAllGameItems.Count - 1;
                    }

                    for (int i = iStartIndex; i <= iEndIndex; ++i)
                    {
                        // Selection flags are recomputed for each item shown, so flags on items
                        // from other pages or categories catch up when those items come into view.
                        _vCurrentAllGameItems[i].bIsSelected = dicSelectTagGameIdMap.ContainsKey(_vCurrentAllGameItems[i].iGameId) ? true : false;
                        vCategoryGameItemInfo.Add(_vCurrentAllGameItems[i]);
                    }
                }
                vCurShowGameItemList = vCategoryGameItemInfo;

                ObservableCollection<PageTurningInfo> vPageTurningInfo = new ObservableCollection<PageTurningInfo>();
                _iCurrentShowPage = iPageNum;

                int iEndPageNum = iPageNum + kMaxTurningPageCount / 2;
                int iStartPageNum = iPageNum - kMaxTurningPageCount / 2;
                // Shows at most kMaxTurningPageCount buttons. Pages below 5 show 1 to 5, capped at
                // the page count, so page 3 of 10 shows 1 to 5. From page 5 on, the last page
                // shows the final five, so 10 of 10 shows 6 to 10. Other pages are centred, so 7
                // of 10 shows 5 to 9, and 9 of 10 shows 7 to 10.
                if (iPageNum < kMaxTurningPageCount)
                {
                    iStartPageNum = 1;
                    iEndPageNum = kMaxTurningPageCount;
                    if (iEndPageNum > _iPageCount)
                    {
                        iEndPageNum = _iPageCount;
                    }
                }
                else if (iPageNum == _iPageCount)
                {
                    // Reached only when iPageNum is at least kMaxTurningPageCount, so the start
                    // page stays at 1 or above.
                    iEndPageNum = iPageNum;
                    iStartPageNum = iEndPageNum - kMaxTurningPageCount + 1;
                }
                else
                {
                    iEndPageNum = iPageNum + kMaxTurningPageCount / 2;
                    iStartPageNum = iPageNum - kMaxTurningPageCount / 2;
                    if (iEndPageNum > _iPageCount)
                    {
                        iEndPageNum = _iPageCount;
                    }
                }

                // With a single page, both buttons are hidden.
                bNextPageButtonVisible = _iCurrentShowPage == _iPageCount ? false : true;
                bPrePageButtonVisible = _iCurrentShowPage == 1 ? false : true;

                for (int i = iStartPageNum; i <= iEndPageNum; ++i)
                {
                    PageTurningInfo pageTurningInfo = new PageTurningInfo();
                    pageTurningInfo.iPageNum = i;
                    pageTurningInfo.bPageChecked = (_iCurrentShowPage == i) ? true : false;
                    vPageTurningInfo.Add(pageTurningInfo);
                }
                vGamePageTurningList = vPageTurningInfo;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread because it changes bound collections. An ID that is not selected
        /// only sets bHasModified and refreshes the count.
        /// </summary>
        private void DeleteSelectedItem(int iGameId)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                try
                {
                    // The break stops the loop straight after removing the entry. This is
                    // required, because continuing to enumerate a collection after changing it
                    // throws.
                    foreach (SelectGameItemInfo item in vSelectedGameItemList)
                    {
                        if (item.iGameID == iGameId)
                        {
                            vSelectedGameItemList.Remove(item);
                            break;
                        }
                    }

                    dicSelectTagGameIdMap.Remove(iGameId);

                    // Only the visible page is updated here. Items on other pages are updated from
                    // the map when next shown.
                    foreach (CategoryGameItemInfo item in vCurShowGameItemList)
                    {
                        if (item.iGameId == iGameId)
                        {
                            item.bIsSelected = false;
                            break;
                        }
                    }

                    UpdateLeftCustomTagCount();
                    bHasModified = true;
                }
                catch
                {
                }

            }));

        }

        /// <summary>
        /// Queued to the UI thread like DeleteSelectedItem. The limit is checked against the
        /// selected list's count.
        /// </summary>
        private void AddSeletedGameItem(CategoryGameItemInfo gameItem)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                try
                {
                    if (vSelectedGameItemList.Count >= kMaxCustomGameTagCount)
                    {
                        // At the limit, posts a message box that has only an OK button and is
                        // owned by CurrentWindow, and leaves the selection unchanged.
                        var cmdWin = new MessageBoxReq();
                        cmdWin.MsgText = "最多只能添加15个自定义标签！";
                        cmdWin.OkContent = "确定";
                        cmdWin.pWnd = CurrentWindow;
                        cmdWin.CancelVisible = false;
                        CommImpl.Impl.PostMessage(cmdWin);
                        return;
                    }

                    SelectGameItemInfo gameInfo = new SelectGameItemInfo();
                    gameInfo.sName = gameItem.sGameName;
                    gameInfo.iGameID = gameItem.iGameId;
                    vSelectedGameItemList.Add(gameInfo);

                    foreach (CategoryGameItemInfo item in vCurShowGameItemList)
                    {
                        if (item.iGameId == gameItem.iGameId)
                        {
                            item.bIsSelected = true;
                            break;
                        }
                    }

                    // Dictionary.Add throws when the ID is already present. The catch below then
                    // skips the count update and the modified flag, but the entry added to the
                    // list above stays.
                    dicSelectTagGameIdMap.Add(gameItem.iGameId, 0);

                    UpdateLeftCustomTagCount();
                    bHasModified = true;
                }
                catch
                {
                }

            }));

        }

        /// <summary>
        /// Keeps the remaining count in step with the selected list. It is called after the seeding
        /// and after every add or delete.
        /// </summary>
        private void UpdateLeftCustomTagCount()
        {
            try
            {
                iLeftTagItemCount = kMaxCustomGameTagCount - vSelectedGameItemList.Count;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the first category from page 1 again. It does not change any category's bIsChecked
        /// flag.
        /// </summary>
        public void ResetGategoryList()
        {
            if (vAllCategoryList.Count > 0)
            {
                _SetShowTagGameList(vAllCategoryList[0].vGameItemList);
                _JumpToSpecifiedPage(1);
            }
        }

        /// <summary>
        /// Shows the search results from page 1. A null result leaves the previous list in place,
        /// which the jump then re-shows from page 1.
        /// </summary>
        public void SearchGameTag(string sKeyword)
        {
            var iSearchGames = GameCategoryManager.Instance.SearchGameByKeyword(sKeyword);
            _SetShowTagGameList(iSearchGames);
            _JumpToSpecifiedPage(1);

            // Marks the first category as checked whenever a search runs.
            if (vAllCategoryList.Count > 0)
            {
                vAllCategoryList[0].bIsChecked = true;
            }
        }



        /// <summary>
        /// Tag limit; it sizes the background slots and the remaining count, and is checked in
        /// AddSeletedGameItem.
        /// </summary>
        private static int kMaxCustomGameTagCount = 15;
        /// <summary>
        /// Games per page, used for the page-count and slice arithmetic.
        /// </summary>
        private static int kOnePageGameCount = 18;
        /// <summary>
        /// Number of page buttons in the window; half of it, 2, is the offset on each side of the
        /// current page.
        /// </summary>
        private static int kMaxTurningPageCount = 5;
    }
}

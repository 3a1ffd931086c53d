/*
 * Lets the user pick up to 15 custom game tags from categorized game lists and tracks which games
 * are selected. The constructor copies the incoming tags into vSelectedGameItemList and
 * dicSelectTagGameIdMap. It then runs DoInit right away if GameCategoryManager has already fetched
 * its data, or after the fetch callback. Choosing a category, searching or resetting first calls
 * _SetShowTagGameList to set the backing list and page count, then _JumpToSpecifiedPage to build
 * the visible page of 18 games and a strip of at most 5 page buttons. Add and delete are queued
 * through Helper.InvokeOnUIAsync and keep the selected list, the id map, the bIsSelected flags,
 * the remaining count and the modified flag in step.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;
using System.Timers;
using BelvaTra.UI;
using Zenterix.HomePage.Model;

namespace Zenterix.HomePage.ViewModel
{
    public class CustomLiveTagViewModel: ViewModelBase
    {
        /// <summary>
        /// 分类标签列表
        /// </summary>
        private ObservableCollection<CategoryItem> _vAllCategoryList = new ObservableCollection<CategoryItem>();
        /// <summary>
        /// Filled once by DoInit. Entry 0 serves as the default category for DoInit,
        /// ResetGategoryList and SearchGameTag.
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
        /// 当前分类下的游戏列表
        /// </summary>
        private ObservableCollection<CategoryGameItemInfo> _vCurShowGameItemList = new ObservableCollection<CategoryGameItemInfo>();
        /// <summary>
        /// Replaced as a whole by _JumpToSpecifiedPage and holds at most 18 items. Add and delete
        /// only flip bIsSelected on items found here; games on other pages get their flag
        /// recomputed from the id map when their page is built.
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
        /// 当前已选中的列表 包括最多15个自定义标签
        /// </summary>
        private ObservableCollection<GameTagItem> _vSelectedGameItemList = new ObservableCollection<GameTagItem>();
        /// <summary>
        /// Holds new GameTagItem objects carrying only name and id, not the caller's items. Its
        /// Count drives both the 15-tag limit check and iLeftTagItemCount.
        /// </summary>
        public ObservableCollection<GameTagItem> vSelectedGameItemList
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
        /// 当前显示的背景色对应的id列表
        /// </summary>
        private ObservableCollection<int> _vSelectedGameItemBackgrondList = new ObservableCollection<int>();
        /// <summary>
        /// The constructor fills this with 0 through 14, one entry per possible slot, however many
        /// tags are actually selected.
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
        /// 翻页列表
        /// </summary>
        private ObservableCollection<PageTurningInfo> _vGamePageTurningList = new ObservableCollection<PageTurningInfo>();
        /// <summary>
        /// Rebuilt as a new collection on every page jump, holding only the numbers of the visible
        /// window.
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
        /// 前一页按钮可见性
        /// </summary>
        private bool _bPrePageButtonVisible = false;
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
        
        /// <summary>
        /// 后一页按钮可见性
        /// </summary>
        private bool _bNextPageButtonVisible = false;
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
        /// 还剩几个标签可以自定义
        /// </summary>
        private int _iLeftTagItemCount = 15;
        /// <summary>
        /// Starts at 15 and becomes 15 minus the selected count only when UpdateLeftCustomTagCount
        /// runs. The first such run is in DoInit, so while category data is still being fetched it
        /// does not yet reflect the tags passed to the constructor.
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
        /// Used only as the parent window of the limit-reached message box.
        /// </summary>
        public CustomGameTagWnd CurrentWindow;
        /// <summary>
        /// 用户已经添加的自定义标签id与自定义标签下标的map
        /// </summary>
        private Dictionary<int, int> dicSelectTagGameIdMap = new Dictionary<int, int>();

        /// <summary>
        /// 总页数
        /// </summary>
        private int _iPageCount = 1;

        /// <summary>
        /// 当前显示的页码
        /// </summary>
        private int _iCurrentShowPage = 1;

        /// <summary>
        /// 当前翻页控件中的游戏列表数据
        /// </summary>
        List<CategoryGameItemInfo> _vCurrentAllGameItems = new List<CategoryGameItemInfo>();
        private bool _bHasInitData = false;
        /// <summary>
        /// Set once DoInit has run, so later calls to DoInit return at once.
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
        /// 自定义标签是否被修改过
        /// </summary>
        private bool bHasModified = false;
        /// <summary>
        /// Maximum number of selected tags; also the number of background slots and the base for
        /// the remaining count.
        /// </summary>
        static int kMaxCustomGameTagCount = 15;
        /// <summary>
        /// Games per page, used both for the page count and for the slice bounds.
        /// </summary>
        static int kOnePageGameCount = 18;
        /// <summary>
        /// Width of the page-button strip; 5 / 2 gives the 2 pages shown on each side of the
        /// current one.
        /// </summary>
        static int kMaxTurningPageCount = 5;
        /// <summary>
        /// Lets the owner tell whether to save after the dialog closes.
        /// </summary>
        public bool IsModfied()
        {
            return bHasModified;
        }

        /// <summary>
        /// A duplicate id in the input adds only one map key but still adds a second list entry.
        /// Any exception, including a null argument, is swallowed. In that case the remaining
        /// steps, such as the background slots and initialization, do not run.
        /// </summary>
        public CustomLiveTagViewModel(List<GameTagItem> vSelectedTagItemList)
        {
            try
            {
                foreach (var tagItem in vSelectedTagItemList)
                {
                    if (!dicSelectTagGameIdMap.ContainsKey(tagItem.iGameID))
                    {
                        dicSelectTagGameIdMap.Add(tagItem.iGameID, 0);
                    }

                    GameTagItem newTempGameTag = new GameTagItem();
                    newTempGameTag.sName = tagItem.sName;
                    newTempGameTag.iGameID = tagItem.iGameID;
                    vSelectedGameItemList.Add(newTempGameTag);
                }

                //添加空白item显示
                ObservableCollection<int> initBackgroundTempList = new ObservableCollection<int>();
                for  (int i = 0; i < kMaxCustomGameTagCount; ++i)
                {
                    initBackgroundTempList.Add(i);
                }

                // The full list is assigned in one step, so the property setter runs once instead
                // of per item.
                vSelectedGameItemBackgrondList = initBackgroundTempList;

                // Either DoInit runs now, or OnFetchGameCategoryFinish runs it when the manager's
                // fetch completes.
                if (GameCategoryManager.Instance.HasFetched())
                {
                    DoInit();
                }
                else
                {
                    GameCategoryManager.Instance.FetchGameCategory(OnFetchGameCategoryFinish);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 删除已选中标签
        /// </summary>
        public DelegateCommand SeletedGameItemDeleteCommand
        {
            get
            {
                // The getter builds a new DelegateCommand each time it is read. The parameter is
                // expected to be the clicked GameTagItem from the selected list.
                return new DelegateCommand(obj =>
                {
                    
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameTagItem item = obj as GameTagItem;
                        if (item == null)
                        {
                            return;
                        }

                        // Removes by id, so the selected entry, the map key and any visible flag
                        // are cleared together on the UI dispatch.
                        DeleteSelectedItem(item.iGameID);                       
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// 分类点击命令
        /// </summary>
        public DelegateCommand CustomCategoryRadioCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    
                    try
                    {
                        if ( obj == null)
                        {
                            return;
                        }

                        CategoryItem item = obj as CategoryItem;
                        if (item == null)
                        {
                            return;
                        }

                        // The name is set before the list is checked. If the category's
                        // vGameItemList is null, _SetShowTagGameList keeps the previous list, so
                        // page 1 of that previous list is shown under the new name.
                        CurSelTagName = item.sName;

                        _SetShowTagGameList(item.vGameItemList);
                        _JumpToSpecifiedPage(1);                        
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// 增加或取消点击
        /// </summary>
        public DelegateCommand CategoryGameItemCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        CategoryGameItemInfo item = obj as CategoryGameItemInfo;
                        if (item == null)
                        {
                            return;
                        }

                        // The flag was set from dicSelectTagGameIdMap when the page was built, so
                        // a click toggles between add and delete.
                        if (item.bIsSelected) //已选中 则点击删除
                        {
                            DeleteSelectedItem(item.iGameId);
                        }
                        else //增加点击
                        {
                            AddSeletedGameItem(item);
                        }        
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// 点击翻页
        /// </summary>
        public DelegateCommand PageTurningRadioCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        PageTurningInfo item = obj as PageTurningInfo;
                        if (item == null)
                        {
                            return;
                        }
                        // A click on the already current page is ignored, so the list is not
                        // rebuilt for nothing.
                        if (_iCurrentShowPage == item.iPageNum)
                        {
                            return;
                        }
                        _iCurrentShowPage = item.iPageNum;

                        _JumpToSpecifiedPage(_iCurrentShowPage);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// 前一页点击
        /// </summary>
        public DelegateCommand PrePageClickCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        // On page 1 this asks for page 0, which the range check in
                        // _JumpToSpecifiedPage rejects, so the click does nothing.
                        _JumpToSpecifiedPage(_iCurrentShowPage - 1);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// 后一页点击
        /// </summary>
        public DelegateCommand NextPageClickCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        // On the last page this asks for _iPageCount + 1, which is rejected in the
                        // same way.
                        _JumpToSpecifiedPage(_iCurrentShowPage + 1);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("异常：" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Initial label shown until DoInit, a category click or a search sets a category name.
        /// </summary>
        private string _curSelTagName = "全部";
        public string CurSelTagName {
            get
            {
                return _curSelTagName;
            }
            set
            {
                Set("CurSelTagName", ref _curSelTagName, value);
            }
        }

        private void DoInit()
        {
            //未添加的游戏列表数据
            ObservableCollection<CategoryItem> vTemp;
            try
            {
                // Guards against running twice, for example if both the direct call and the fetch
                // callback reach here.
                if (bHasInitData)
                {
                    return;
                }

                // A null result throws here and is swallowed, leaving bHasInitData false so a
                // later call can try again.
                vTemp = GameCategoryManager.Instance.GetAllGameCategoryList();
                //控制显示第一个
                if (vTemp.Count > 0)
                {
                    // The label is set on the calling thread. The collection assignment and first
                    // page are queued to the UI thread, so bHasInitData may become true before the
                    // list is filled.
                    CurSelTagName = vTemp[0].sName;
                    Helper.InvokeOnUIAsync(() =>
                    {
                        vAllCategoryList = vTemp;
                        //设置默认显示控制
                        _SetShowTagGameList(vAllCategoryList[0].vGameItemList);
                        _JumpToSpecifiedPage(1);
                    });
                }

                // Runs even when there are no categories, so the remaining count reflects the
                // constructor's tags in every case.
                UpdateLeftCustomTagCount();

                bHasInitData = true;
            }

            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Callback given to FetchGameCategory; the guard in DoInit makes repeated calls harmless.
        /// </summary>
        private void OnFetchGameCategoryFinish()
        {
            DoInit();
        }

  

        /// <summary>
        /// 设置需要显示的游戏标签列表
        /// </summary>
        /// <param name="vGameItemList"></param>
        private void _SetShowTagGameList(List<CategoryGameItemInfo> vGameItemList)
        {
            //选择了空的tab
            if ( vGameItemList == null)
            {
                // A null list, such as a category without games or a search with no result, leaves
                // the previous list and page count in place.
                return;
            }

            _vCurrentAllGameItems = vGameItemList;
            if ( _vCurrentAllGameItems.Count > 0)
            {
                // Ceiling division: 37 games give (37 + 17) / 18 = 3 pages, and 36 games give 53 /
                // 18 = 2.
                _iPageCount = (_vCurrentAllGameItems.Count + kOnePageGameCount-1) / kOnePageGameCount;
            }
            else
            {
                // An empty list still counts as one page, so page 1 passes the range check and
                // shows nothing.
                _iPageCount = 1;
            }            
        }

        /// <summary>
        /// 跳转到指定页
        /// </summary>
        /// <param name="iPageNum">页码</param>
        private void _JumpToSpecifiedPage(int iPageNum)
        {
            try
            {
                // Rejects out-of-range pages before any state changes, which is how the previous
                // and next commands stop at the ends.
                if (iPageNum <= 0 || iPageNum > _iPageCount)
                {
                    return;
                }

                ObservableCollection<CategoryGameItemInfo> vCurPageGameList = new ObservableCollection<CategoryGameItemInfo>();
                // Always true here because the range check already required at least page 1 of
                // _iPageCount.
                if (_iPageCount > 0)
                {                    
                    int iStart = (iPageNum - 1) * kOnePageGameCount;
                    // Slice of up to 18 items, cut at the last index. Page 3 of 37 games gives
                    // start 36 and end 53, cut to 36, so one game. An empty list gives start 0 and
                    // end -1, so no items.
                    int iEnd = iStart + kOnePageGameCount - 1;
                    if (iEnd > _vCurrentAllGameItems.Count - 1)
                    {
                        iEnd = _vCurrentAllGameItems.Count -1;
                    }
                    for (int i = iStart; i <= iEnd; ++i)
                    {
                        // Selection is recomputed from the id map on every build, which corrects
                        // items that changed while off-screen.
                        bool bIsSelected = dicSelectTagGameIdMap.ContainsKey(_vCurrentAllGameItems[i].iGameId);
                        _vCurrentAllGameItems[i].bIsSelected = bIsSelected;
                        vCurPageGameList.Add(_vCurrentAllGameItems[i]);
                    }
                }
                vCurShowGameItemList = vCurPageGameList;


                //显示翻页
                ObservableCollection<PageTurningInfo> vTurningPageList = new ObservableCollection<PageTurningInfo>();
                _iCurrentShowPage = iPageNum;

                // The variable names are reversed: iStartTurningPage is the highest button and
                // iEndTurningPage the lowest. Every branch below overwrites these starting values.
                int iStartTurningPage = iPageNum + kMaxTurningPageCount / 2;
                int iEndTurningPage = iPageNum - kMaxTurningPageCount / 2;

                // Pages 1 to 4 show buttons from 1 up to 5 or the page count if smaller. Page 3 of
                // 8 shows 1 to 5, and page 2 of 3 shows 1 to 3.
                if (iPageNum < kMaxTurningPageCount)//选中的页码在前几页以内放在最开始
                {
                    iEndTurningPage = 1;
                    iStartTurningPage = kMaxTurningPageCount;
                    if (iStartTurningPage > _iPageCount)
                    {
                        iStartTurningPage = _iPageCount;
                    }
                }else if ( iPageNum == _iPageCount)
                {
                    iStartTurningPage = iPageNum;
                    iEndTurningPage = iStartTurningPage - kMaxTurningPageCount + 1;                    
                }else
                {
                    iStartTurningPage = iPageNum + kMaxTurningPageCount / 2;
                    iEndTurningPage = iPageNum - kMaxTurningPageCount / 2;
                    if (iStartTurningPage > _iPageCount)
                    {
                        iStartTurningPage = _iPageCount;
                    }
                }
               
                // With a single page both arrows are hidden.
                bNextPageButtonVisible = _iCurrentShowPage != _iPageCount;
                bPrePageButtonVisible = _iCurrentShowPage != 1;

                // Counts upward from the lowest to the highest button, so buttons appear in
                // ascending order.
                for (int i = iEndTurningPage; i <= iStartTurningPage; ++i)
                {
                    PageTurningInfo tempTurningPageInfo = new PageTurningInfo();
                    tempTurningPageInfo.iPageNum = i;
                    tempTurningPageInfo.bPageChecked = ( _iCurrentShowPage == i);
                    vTurningPageList.Add(tempTurningPageInfo);
                }

                vGamePageTurningList = vTurningPageList;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 删除已选中的标签
        /// </summary>
        /// <param name="iGameId">删除的游戏Id</param>
        private void DeleteSelectedItem(int iGameId)
        {
            // All changes happen inside the queued UI action, so callers return before the lists
            // change.
            Helper.InvokeOnUIAsync(() =>
            {
                
                try
                {
                    //先删除已经选择的标签列表中的数据
                    foreach (var item in vSelectedGameItemList)
                    {
                        if (item.iGameID == iGameId)
                        {
                            vSelectedGameItemList.Remove(item);
                            break;//跳出该循环
                        }
                    }

                    // Removing an id that is absent does nothing. The modified flag below is still
                    // set either way.
                    dicSelectTagGameIdMap.Remove(iGameId);
                    //找到对应的数据改变是否被选中的标志  如果删除的时候在当前显示的页码 才要改变选中状态
                    foreach (var item in vCurShowGameItemList)
                    {
                        if (item.iGameId == iGameId)
                        {
                            item.bIsSelected = false;

                            break;//跳出该循环
                        }
                    }

                    UpdateLeftCustomTagCount();
                    bHasModified = true;
                }
                catch (Exception) { }
            });
        }

        /// <summary>
        /// 增加已选中的标签
        /// </summary>
        /// <param name="gameItem">游戏Id</param>
        private void AddSeletedGameItem(CategoryGameItemInfo gameItem)
        {
            // The limit check runs inside the queued action, so it sees the list after any adds
            // queued earlier.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // At 15 or more the message box is shown and nothing changes.
                    if (vSelectedGameItemList.Count >= kMaxCustomGameTagCount)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowAsync(new BelvaTra.MsgBox.MsgBoxOption()
                        {
                            MsgText = "最多只能添加" + kMaxCustomGameTagCount.ToString() + "个自定义标签！", //发送告警时文案
                            OkContent = "确定",
                            ParentWnd = CurrentWindow,
                            CancelVisible = false
                        });
                        return;
                    }

                    GameTagItem tempItem = new GameTagItem();
                    tempItem.sName = gameItem.sGameName;
                    tempItem.iGameID = gameItem.iGameId;
                    vSelectedGameItemList.Add(tempItem);

                    //将对应的数据改变是否被选中的标志
                    foreach (var item in vCurShowGameItemList)
                    {
                        if (item.iGameId == gameItem.iGameId)
                        {
                            item.bIsSelected = true;
                            break;//跳出该循环
                        }
                    }

                    // The map key is added last, after the list entry and the visible flag.
                    dicSelectTagGameIdMap.Add(gameItem.iGameId, 0);
                    UpdateLeftCustomTagCount();
                    bHasModified = true;
                }
                catch (Exception) { }
            });
        }

        /// <summary>
        /// 更新剩余自定义标签的数量
        /// </summary>
        private void UpdateLeftCustomTagCount()
        {
            try
            {
                // For example, 4 selected tags leave 15 - 4 = 11.
                iLeftTagItemCount = kMaxCustomGameTagCount - vSelectedGameItemList.Count;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 重置列表
        /// </summary>
        public void ResetGategoryList()
        {
            // Shows page 1 of the first category but leaves CurSelTagName as it was.
            if ( vAllCategoryList.Count > 0)
            {                
                _SetShowTagGameList(vAllCategoryList[0].vGameItemList);
                _JumpToSpecifiedPage(1);
            }
        }

        /// <summary>
        /// 通过关键词搜索游戏标签
        /// </summary>
        public void SearchGameTag(string sKeyword)
        {
            // The manager's results replace the shown list. A null result leaves the previous list
            // in place, with page 1 of it shown.
            List<CategoryGameItemInfo> vSearchGameList = GameCategoryManager.Instance.SearchGameByKeyword(sKeyword);
            _SetShowTagGameList(vSearchGameList);
            _JumpToSpecifiedPage(1);
            // The label is switched to the first category's name, but the page shows the search
            // results, not that category.
            if (vAllCategoryList.Count > 0)
            {
                CurSelTagName = vAllCategoryList[0].sName;
            }          
        }

        /// <summary>
        /// 翻页数据类
        /// </summary>
        public class PageTurningInfo: ViewModelBase
        {
            /// <summary>
            /// One-based page number shown on the button and compared with _iCurrentShowPage when
            /// the strip is built.
            /// </summary>
            private int _iPageNum;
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

            /// <summary>
            /// True only for the button of the current page, set when the strip is rebuilt.
            /// </summary>
            private bool _bPageChecked;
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
    }
}

/*
 * Pages a game list fetched from the web API for a custom-tag picker, ten games per page, and
 * keeps up to three pre-selected games in a separate display list. FetchGameList sends one request
 * for the tag id in _iSelectTagId and turns the reply into SelectGameItemInfo items.
 * NotifyGameList replaces and sorts the full list when its size changed or nothing is selected
 * yet. AdjustShowTagListData then cuts the current page out of it and sets the pager buttons. The
 * previous and next commands only move _iPageIndex and repeat that last step, so InitPageData must
 * run first for any page to appear.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;


namespace Zenterix.ViewFrame.HomePageEx.ViewModel
{
    public partial class CustomLiveTagViewModel: ViewModelBase
    {
        /// <summary>
        /// Zero-based page being shown; AdjustShowTagListData resets it to 0 when it points past
        /// the end of the list.
        /// </summary>
        private int _iPageIndex = 0;
        /// <summary>
        /// Page count from the last AdjustShowTagListData run; it is 1 whenever the list fits on
        /// one page, including when the list is empty.
        /// </summary>
        private int _iAllPageCount = 0;
        /// <summary>
        /// Number of games per page.
        /// </summary>
        private int _iMaxTagCount = 10;

        /// <summary>
        /// 讲解(1)、足球(2)、篮球(3)、LOL(4)、星秀(5)、王者荣耀(6)、网游竞技(7)、手游竞技(8)、单机热游(9)、娱乐天地(10)、online(11)
        /// </summary>
        private int _iSelectTagId = 4;

        /// <summary>
        /// All games from the last accepted response, sorted by iSortIndex; NotifyGameList replaces
        /// it as a whole rather than editing it.
        /// </summary>
        private List<SelectGameItemInfo> _vALLGameTagList = new List<SelectGameItemInfo>();
        /// <summary>
        /// Up to three games that came back already selected; these are the same instances as in
        /// the full list, not copies made here.
        /// </summary>
        private List<SelectGameItemInfo> _vALLSelectedTagItemList = new List<SelectGameItemInfo>();
        private ObservableCollection<SelectGameItemInfo> _vCurShowGameTagList = new ObservableCollection<SelectGameItemInfo>();
        /// <summary>
        /// Both display lists are replaced by new collections on each refresh, so the setter raises
        /// a change notification for the view.
        /// </summary>
        private ObservableCollection<SelectGameItemInfo> _vCurShowSelectedList = new ObservableCollection<SelectGameItemInfo>();

        /// <summary>
        /// Both buttons start enabled; the first AdjustShowTagListData run sets their real values.
        /// </summary>
        private bool _bPreButtonEnable = true;
        private bool _bNextButtonEnable = true;

        public bool bPreButtonEnable
        {
            get
            {
                return _bPreButtonEnable;
            }

            set
            {
                Set("bPreButtonEnable", ref _bPreButtonEnable, value);
            }
        }

        public bool bNextButtonEnable
        {
            get
            {
                return _bNextButtonEnable;
            }

            set
            {
                Set("bNextButtonEnable", ref _bNextButtonEnable, value);
            }
        }

        public ObservableCollection<SelectGameItemInfo> vCurShowGameTagList
        {
            get
            {
                return _vCurShowGameTagList;
            }

            set
            {
                Set("vCurShowGameTagList", ref _vCurShowGameTagList, value);
            }
        }

        public ObservableCollection<SelectGameItemInfo> vCurShowSelectedList
        {
            get
            {
                return _vCurShowSelectedList;
            }

            set
            {
                Set("vCurShowSelectedList", ref _vCurShowSelectedList, value);
            }
        }
        /// <summary>
        /// Only starts the request; nothing is shown until its callback reaches NotifyGameList.
        /// </summary>
        public void InitPageData()
        {
            FetchGameList();
        }



        private RelayCommand _PreButtonCommand;
        public RelayCommand PreButtonCommand
        {
            get
            {
                return _PreButtonCommand ?? (_PreButtonCommand = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            // Already on the first page, so nothing changes.
                            if (_iPageIndex <= 0)
                            {
                                return;
                            }
                            _iPageIndex--;
                            AdjustShowTagListData();
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        private RelayCommand _NextButtonCommand;
        public RelayCommand NextButtonCommand
        {
            get
            {
                return _NextButtonCommand ?? (_NextButtonCommand = new RelayCommand(
                    () =>
                    {
                        try
                        {
                            // Already on the last page, so nothing changes; with a single page
                            // this button never does anything.
                            if (_iPageIndex >= _iAllPageCount - 1)
                            {
                                return;
                            }
                            _iPageIndex++;
                            AdjustShowTagListData();
                        }
                        catch
                        {
                        }
                    }));
            }
        }

        

        private void FetchGameList()
        {
            try
            {
                // Captured by the callback. A null response is ignored until one run of the
                // callback has completed; if the callback runs again after that, a null response
                // passes an empty list on.
                bool bRetimout = false;
                NetProxy._webApiRequest.GetGameListTagData(_iSelectTagId, (sVersion, sResponse) =>
                {
                    try
                    {
                        if ((sResponse == null)&&(!bRetimout))
                        {
                            return;
                        }
                        List<SelectGameItemInfo> vNewList = new List<SelectGameItemInfo>();
                        if (sResponse != null)
                        {
                            // Only a response with cid "1" and a non-empty data list yields games;
                            // any other non-null response still reaches NotifyGameList, as an
                            // empty list.
                            if (sResponse.cid == "1")
                            {
                                if (sResponse.data != null && sResponse.data.datas != null)
                                {
                                    if (sResponse.data.datas.Count > 0)
                                    {
                                        foreach (var item in sResponse.data.datas)
                                        {
                                            SelectGameItemInfo gameInfo = new SelectGameItemInfo();
                                            gameInfo.iGameID = item.cid;
                                            gameInfo.sName = item.gameFullName;
                                            gameInfo.iSortIndex = item.iOrderSort;
                                            // A bIsSelect of 1 marks the game as already chosen;
                                            // any other value leaves it unselected.
                                            gameInfo.IsSelected = item.bIsSelect == 1;
                                            vNewList.Add(gameInfo);
                                        }
                                    }
                                }
                            }
                        }
                        NotifyGameList(vNewList);
                        bRetimout = true;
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

        public void NotifyGameList(List<SelectGameItemInfo> vNewList)
        {
            // The lists are rebuilt when the game count changed or nothing is selected yet. With
            // the same count and an existing selection, the current lists and the user's picks are
            // kept and only the page is redrawn.
            if (this._vALLGameTagList.Count != vNewList.Count || this._vALLSelectedTagItemList.Count == 0)
            {
                _vALLGameTagList = vNewList;


                //_vALLGameTagList开始应该是按顺排序的，但是使用来回加入减少方式后，这个列表顺序就不是从0开始了
                //但是有可能存在相等的iSortIndex，所以先根据顺序排序一遍

                _vALLGameTagList.Sort((x,y) =>
                {
                    // Sorts ascending by iSortIndex: 3, 1, 2 becomes 1, 2, 3. List.Sort is not
                    // stable, so games with equal indices may come out in either order.
                    return x.iSortIndex - y.iSortIndex;
                });

                //将前已经勾选的游戏加入到已选列表
                List<SelectGameItemInfo> vTempSelList = new List<SelectGameItemInfo>();
                foreach (var item in _vALLGameTagList)
                {
                    if (item.IsSelected)
                    {
                        vTempSelList.Add(item);
                        // Only the first three selected games in sort order are kept.
                        if (vTempSelList.Count >= 3)
                        {
                            break; // 自定义区有3个已经存在的游戏
                        }
                    }
                }

                _vALLSelectedTagItemList = vTempSelList;
            }
            // Runs in both cases so the shown page and the buttons match the lists.
            OnStateUpdated();
        }

        #region 内部逻辑处理
        private void OnStateUpdated()
        {
            AdjustShowTagListData();
        }

        private void AdjustShowTagListData()
        {
            try
            {
                // Example: page 2 gives a left index of 20; if the list has shrunk to 12 games, 20
                // >= 12, so the view falls back to page 0.
                int iLeftIndex = _iPageIndex * _iMaxTagCount;
                if (iLeftIndex >= _vALLGameTagList.Count)
                {
                    _iPageIndex = 0;
                    iLeftIndex = 0;
                }
                // The right end is exclusive and capped at the count: page 1 of 15 games shows
                // indices 10 to 14.
                int iRightIndex = iLeftIndex + _iMaxTagCount;
                if (iRightIndex > _vALLGameTagList.Count)
                {
                    iRightIndex = _vALLGameTagList.Count;
                }

                ObservableCollection<SelectGameItemInfo> vTempList = new ObservableCollection<SelectGameItemInfo>();
                for (int i = iLeftIndex; i < iRightIndex; i++)
                {
                    vTempList.Add(this._vALLGameTagList[i]);
                }
                vCurShowGameTagList = vTempList;

                ObservableCollection<SelectGameItemInfo> vTempSelList = new ObservableCollection<SelectGameItemInfo>();
                // At most three selected games are displayed.
                for (int i = 0; i < 3; i++)
                {
                    if (i >= this._vALLSelectedTagItemList.Count)
                    {
                        break;
                    }
                    vTempSelList.Add(this._vALLSelectedTagItemList[i]);
                }

                vCurShowSelectedList = vTempSelList;

                // The page count covers the game list only, since selected games are already in
                // it: 25 games give 3 pages of 10.
                int iListGameCount = this._vALLGameTagList.Count;

                if (iListGameCount > _iMaxTagCount)
                {
                    // Ceiling division: 20 games give 2 pages, 21 games give 3.
                    int iPageCount = iListGameCount / _iMaxTagCount;
                    if (iListGameCount > iPageCount * _iMaxTagCount)
                    {
                        iPageCount++;
                    }
                    _iAllPageCount = iPageCount;

                    // Next is enabled below the last page and previous above the first.
                    bNextButtonEnable = _iPageIndex < (_iAllPageCount - 1);
                    bPreButtonEnable = _iPageIndex > 0;
                }
                else
                {
                    _iAllPageCount = 1;

                    // Ten games or fewer fit on one page, so both buttons are switched off.
                    bNextButtonEnable = false;
                    bPreButtonEnable = false;
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// One game entry. IsSelected is stored as 0 or 1, and when the value actually changes it
        /// also notifies LabelBackground so a view bound to it updates.
        /// </summary>
        public class SelectGameItemInfo: ObservableObject
        {
            private int _bIsSelected = 0;
            /// <summary>
            /// Only raises change notifications; nothing in this class reads it.
            /// </summary>
            private bool _enableChange = true;
            public string sName { get; set; } = "";
            public int iSortIndex { get; set; } = 0;
            public int iGameID { get; set; } = 0; //游戏ID

            public bool IsSelected
            {
                get { return this._bIsSelected != 0; }
                set
                {
                    if (Set("IsSelected", ref _bIsSelected, ( value ? 1 : 0 )))
                    {
                        RaisePropertyChanged("LabelBackground");
                    }
                }
            }

            public bool EnableChange
            {
                get
                {
                    return _enableChange;
                }

                set
                {
                    Set("EnableChange", ref _enableChange, value);
                }
            }
        }
    }
}

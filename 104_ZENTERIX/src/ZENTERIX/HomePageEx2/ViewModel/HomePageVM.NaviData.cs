using BelvaTra;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Data;
using Wup;
using ZENTERIX;
using Zenterix.HomePageEx2.Model;

namespace Zenterix.HomePageEx2.ViewModel
{
    public enum TabAction
    {
        Add,
        Delete,
        Change
    }

    // The navigation bar's games: the classes of the bundled naviNew.json, the user's choice and
    // order kept as game ids in naviHomePageEx2.json, the categories asked of the server.
    public partial class HomePageVM
    {
        /// <summary>
        /// Reads the bundled game classes and the user's saved choice.
        /// </summary>
        private void ReadNaviCfg()
        {
            try
            {
                string normal = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _sNaviJsonNormalFileName);
                if (!File.Exists(normal))
                {
                    LogHelper.LogError("navi config missing: " + normal);
                    return;
                }
                lock (naviLockObj)
                {
                    _sNaviJson = File.ReadAllText(normal);
                    _naviStruct = JsonSerializer.Deserialize<NaviStruct>(_sNaviJson);
                    List<int> vUserIds = File.Exists(_sNaviJsonFileUrl) ? JsonSerializer.Deserialize<List<int>>(File.ReadAllText(_sNaviJsonFileUrl)) : null;
                    var vAll = _naviStruct?.vClasses?.Where(c => c.vGames != null).SelectMany(c => c.vGames).GroupBy(g => g.iGameId).Select(g => g.First()).ToList() ?? new List<NaviStruct.GameItem>();
                    if (vUserIds != null)
                    {
                        foreach (var item in vAll)
                        {
                            item.bUserSelected = vUserIds.Contains(item.iGameId);
                            item.iSordId = vUserIds.IndexOf(item.iGameId);
                        }
                    }
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        vClassItems = _naviStruct?.vClasses ?? new List<NaviStruct.ClassItem>();
                        vAllGameItems = new ObservableCollection<NaviStruct.GameItem>(vAll);
                        AllGameCollectionView = CollectionViewSource.GetDefaultView(vAllGameItems);
                        AllGameCollectionView.Filter = tFilter;
                        vGameItems = new ObservableCollection<NaviStruct.GameItem>(vAll.Where(g => g.bUserSelected).OrderBy(g => g.iSordId));
                        _bInitNavi = true;
                        SearchListFilter(iCategoryId, sSearchGame);
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void SaveNaviCfg()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_sNaviJsonFileUrl));
                File.WriteAllText(_sNaviJsonFileUrl, JsonSerializer.Serialize(vGameItems.Select(g => g.iGameId).ToList()));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// The navigation bar shows the user's games in their order.
        /// </summary>
        private void RefreshGameList()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                for (int i = 0; i < vGameItems.Count; i++)
                {
                    vGameItems[i].iSordId = i;
                }
                vNaviGameItems = new ObservableCollection<NaviStruct.GameItem>(vGameItems);
                iNaviGameItemsNum = vGameItems.Count;
            });
        }

        /// <summary>
        /// Asks the server for the categories (getAllCategoryGameV2) that the manage window filters by.
        /// </summary>
        private void InitNaviData()
        {
            GetAllCategoryGameReq req = new GetAllCategoryGameReq();
            req.tId = FXService.Instance.UserId(false);
            TafReq tRqst = new TafReq();
            tRqst.reqPack = WupHelper.MakeupPacket<GetAllCategoryGameReq>(req, "wupui", "getAllCategoryGameV2");
            tRqst.OnCallRsp += OnAllCategoryGame;
            NetService.Instance.Req(tRqst);
        }

        private void OnAllCategoryGame(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError("getAllCategoryGameV2 failed");
                    return;
                }
                GetAllCategoryGameV2Rsp rsp = WupHelper.PacketToResp<GetAllCategoryGameV2Rsp>(obj.rspPack);
                if (rsp?.vCategory == null)
                {
                    return;
                }
                categoryGameRsp = rsp;
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    vCategory = new ObservableCollection<NaviStruct.CategoryItem>(rsp.vCategory.Select(c => new NaviStruct.CategoryItem { iCategoryId = c.iCategoryId, sCategoryName = c.sCategoryName }));
                    SearchListFilter(iCategoryId, sSearchGame);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// After a reconnect the saved choice is read again if it was not yet, and the bar rebuilt.
        /// </summary>
        private void RefreshNaviByWsConnected()
        {
            if (!_bInitNavi)
            {
                ReadNaviCfg();
            }
            RefreshGameList();
        }

        public void SetOnePageNum(int num)
        {
            iOnePageNum = num;
        }

        /// <summary>
        /// Shows the games of a category (-1: all) whose name holds the search text, at most one page.
        /// </summary>
        public void SearchListFilter(int categoryId, string search)
        {
            _iCategoryId = categoryId;
            RaisePropertyChanged(nameof(iCategoryId));
            sSearchGame = search ?? "";
            HashSet<int> vCategoryIds = null;
            var category = categoryGameRsp?.vCategory?.FirstOrDefault(c => c.iCategoryId == categoryId);
            if (categoryId != -1 && category?.vCategoryGameList != null)
            {
                vCategoryIds = new HashSet<int>(category.vCategoryGameList.Select(g => g.iGameId));
            }
            int count = 0;
            foreach (var item in vAllGameItems)
            {
                bool match = (vCategoryIds == null || vCategoryIds.Contains(item.iGameId))
                    && (sSearchGame.Length == 0 || (item.sGameName ?? "").IndexOf(sSearchGame, StringComparison.OrdinalIgnoreCase) >= 0);
                item.bIsFilter = match && (iOnePageNum <= 0 || count < iOnePageNum);
                if (item.bIsFilter)
                {
                    count++;
                }
            }
            AllGameCollectionView?.Refresh();
        }

        public void SelectedGame(int iGameId, string sUrls, bool bSelected)
        {
            var item = vAllGameItems.FirstOrDefault(g => g.iGameId == iGameId);
            if (item == null || item.bUserSelected == bSelected)
            {
                return;
            }
            item.bUserSelected = bSelected;
            var inNavi = vGameItems.FirstOrDefault(g => g.iGameId == iGameId);
            if (bSelected && inNavi == null)
            {
                vGameItems.Add(item);
            }
            else if (!bSelected && inNavi != null)
            {
                vGameItems.Remove(inNavi);
            }
            vConfirmNaviItems.Add(new ConfirmNaviInfo { iGameId = iGameId, sGameName = item.sGameName, eAction = bSelected ? TabAction.Add : TabAction.Delete });
            RefreshGameList();
            SaveNaviCfg();
        }

        /// <summary>
        /// Moves a dragged game of the bar from its place to index.
        /// </summary>
        public void MoveGameItem(int iFrom, int index, NaviStruct.GameItem data)
        {
            int from = vGameItems.IndexOf(vGameItems.FirstOrDefault(g => g.iGameId == data.iGameId));
            if (from < 0 || index < 0 || index >= vGameItems.Count || from == index)
            {
                return;
            }
            vGameItems.Move(from, index);
            vConfirmNaviItems.Add(new ConfirmNaviInfo { iGameId = data.iGameId, sGameName = data.sGameName, eAction = TabAction.Change, iStartIndexpos = from, iEndIndexpos = index });
            RefreshGameList();
            SaveNaviCfg();
        }
    }
}

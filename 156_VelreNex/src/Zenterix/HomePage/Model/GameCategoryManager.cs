/*
 * Singleton that requests all game categories through NetService and turns the reply into category
 * view models, a game-id lookup table and two capped recommendation lists, then builds a search
 * index. The path is FetchGameCategory, then the reply handler OnReqAllClassDataFinish, then the
 * caller's callback, then InitSearchInfoList on a pool thread. Each game name gets up to three
 * search keys: its lowercase text, a pinyin spelling with syllable start offsets, and its pinyin
 * initials. Only the search list is guarded by a lock.
 */
using ZENTERIX;
using BelvaTra.Net;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Zenterix.HomePage.Model
{
    public class GameCategoryManager
    {
        /// <summary>
        /// Guards _vSearchInfoList so a search never reads it while the background task clears and
        /// refills it. The category and recommendation collections are not locked.
        /// </summary>
        object _objLock = new object();
        List<SearchInfo> _vSearchInfoList = new List<SearchInfo>();

        /// <summary>
        /// Becomes true only after a reply passes the null check and its lists are built. Nothing
        /// resets it to false.
        /// </summary>
        bool bFetched = false;

        /// <summary>
        /// Replaced as a whole on each reply instead of merged, so ids missing from the newest
        /// reply stop resolving in GetGameInfoByGameId.
        /// </summary>
        Dictionary<int, GameFixInfo> dicAllGameFixInfo = new Dictionary<int, GameFixInfo>();

        /// <summary>
        /// Caps each of the two recommendation lists at 20 entries.
        /// </summary>
        int kMaxRecommendClassCount = 20;

        List<GameFixInfo> _vRecommendGameClassList = new List<GameFixInfo>();

        List<GameFixInfo> _vRecommendEntertainmentClassList = new List<GameFixInfo>();

        /// <summary>
        /// The same collection instance is cleared and refilled on each reply, so a reference
        /// handed out by GetAllGameCategoryList stays current. The two recommendation lists are
        /// reused the same way.
        /// </summary>
        ObservableCollection<CategoryItem> _vAllCategoryList = new ObservableCollection<CategoryItem>();

        /// <summary>
        /// A Lazy&lt;T&gt; built from a factory alone runs that factory once, even when several
        /// threads ask at the same time, so Instance returns the same object every time.
        /// </summary>
        private static readonly Lazy<GameCategoryManager> lazyVM = new Lazy<GameCategoryManager>(
           () => new GameCategoryManager());

        public static GameCategoryManager Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }

        public bool HasFetched()
        {
            return bFetched;
        }

        public ObservableCollection<CategoryItem> GetAllGameCategoryList()
        {
            return _vAllCategoryList;
        }
        public List<GameFixInfo> GetRecommendGameClassList()
        {
            return _vRecommendGameClassList;
        }
        public List<GameFixInfo> GetRecommendEntertainmentClassList()
        {
            return _vRecommendEntertainmentClassList;
        }
        /// <summary>
        /// Returns null for an id the latest reply did not contain, and for any id before the first
        /// reply.
        /// </summary>
        public GameFixInfo GetGameInfoByGameId(int iGameId)
        {
            try
            {
                if (dicAllGameFixInfo.ContainsKey(iGameId))
                {
                    return dicAllGameFixInfo[iGameId];
                }
            }
            catch
            { }

            return null;
        }

        /// <summary>
        /// Sends the request and returns at once. The result arrives in OnReqAllClassDataFinish,
        /// which reads this callback back from the reply's reqContext. A failure here is swallowed,
        /// and the callback is then never invoked.
        /// </summary>
        public void FetchGameCategory(Action actCallback)
        {
            try
            {
                GetAllCategoryGameReq vGreq = new GetAllCategoryGameReq();
                vGreq.tId = new UserId();
                vGreq.tId.sZenteRixUA = "pc_exe&1.0&official";

                TafReq tRsp = new TafReq();
                // Packs the request with WupHelper under "liveui" and "getAllCategoryGame". The
                // handler expects the reply to unpack as GetAllCategoryGameRsp.
                tRsp.reqPack = Wup.WupHelper.MakeupPacket<GetAllCategoryGameReq>(vGreq, "liveui", "getAllCategoryGame");

                tRsp.reqContext = actCallback;
                tRsp.OnCallRsp = OnReqAllClassDataFinish;
                BelvaTra.Net.NetService.Instance.Req(tRsp);
            }
            catch
            { 
            }
        }
        void OnReqAllClassDataFinish(TafRsp pack)
        {
            try
            {
                var vData = Wup.WupHelper.PacketToResp<GetAllCategoryGameRsp>(pack.rspPack);

                if (vData == null || vData.vCategoryInfo == null)
                {
                    // A reply that does not unpack, or has no category list, changes nothing: old
                    // data stays, bFetched keeps its value and the callback does not run.
                    return;
                }

                //装入GameFixInfo字典
                dicAllGameFixInfo = vData.tAllGameMd5Info?.tMapGameFixInfo?.mGameFixInfo ?? new Dictionary<int, GameFixInfo>();

                //装入分类列表
                _vAllCategoryList.Clear();
                _vRecommendEntertainmentClassList.Clear();
                _vRecommendGameClassList.Clear();
                // Records the ids placed in the entertainment recommendations. Only the keys are
                // used, and every value is 0.
                Dictionary<int, int> dicRecommendEntertainmentGId = new Dictionary<int, int>();
                // Candidate ids for game recommendations, in reply order and without repeats.
                List<int> vRecommendGameGId = new List<int>();
                foreach (var item in vData.vCategoryInfo)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    CategoryItem vCategoryItem = new CategoryItem()
                    { 
                        sName = item.sCategoryName 
                    };
                    // The category whose name equals this literal counts as the entertainment
                    // category, and its games fill _vRecommendEntertainmentClassList.
                    bool bIsEntertainmentClass = (vCategoryItem.sName == "娱乐天地");
                    //装入GameFix
                    if (item.vCategoryGameList != null
                        && vData.tAllGameMd5Info != null
                        && vData.tAllGameMd5Info.tMapGameFixInfo != null
                        && vData.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo != null)
                    {
                        foreach (var itemGame in item.vCategoryGameList)
                        {
                            // dicAllGameFixInfo was assigned from this same table a few lines
                            // earlier, so the lookup inside this branch cannot miss.
                            if (vData.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo.ContainsKey(itemGame.iGameId))
                            {
                                //找到gameId对应的GameFixInfo
                                GameFixInfo ptGameFix = dicAllGameFixInfo[itemGame.iGameId];

                                CategoryGameItemInfo vCategoryGameItemInfo = new CategoryGameItemInfo()
                                { 
                                    sGameName = ptGameFix.sGameFullName,
                                    iGameId = ptGameFix.iGameId
                                };
                                vCategoryItem.vGameItemList.Add(vCategoryGameItemInfo);

                                //记录娱乐推荐
                                if (bIsEntertainmentClass 
                                    && _vRecommendEntertainmentClassList.Count < kMaxRecommendClassCount)
                                {
                                    //记录推荐
                                    _vRecommendEntertainmentClassList.Add(dicAllGameFixInfo[itemGame.iGameId]);
                                    // Dictionary.Add throws on a repeated key. An id that appears
                                    // twice among the first 20 entertainment games therefore ends
                                    // processing at the outer catch, before bFetched is set.
                                    dicRecommendEntertainmentGId.Add(itemGame.iGameId, 0);
                                }

                                // Collects up to 60 distinct ids across all categories,
                                // entertainment included; they are filtered below.
                                if (vRecommendGameGId.Count < 60 && !vRecommendGameGId.Contains(itemGame.iGameId))
                                {
                                    vRecommendGameGId.Add(itemGame.iGameId);
                                }
                            }
                        }
                    }
                    _vAllCategoryList.Add(vCategoryItem);
                }

                //只要20个
                if (dicAllGameFixInfo.Count > 0)
                {
                    foreach (var iRecommendGameGId in vRecommendGameGId)
                    {
                        if(_vRecommendGameClassList.Count >= kMaxRecommendClassCount)
                        {
                            break;
                        }
                        //排除娱乐天地
                        if (!dicRecommendEntertainmentGId.ContainsKey(iRecommendGameGId))
                        {
                            //记录推荐
                            _vRecommendGameClassList.Add(vData.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo[iRecommendGameGId]);
                        }
                    }
                }

                // Set before the callback, so HasFetched already returns true inside it.
                bFetched = true;

                // The callback runs synchronously on whichever thread delivered the reply. Only
                // after it returns does indexing start, and it covers only the first category's
                // games. If the category list is empty, that indexing throws into the catch after
                // the callback has already run.
                if (pack.reqContext != null)
                {
                    Action call = pack.reqContext as Action;
                    if (call != null)
                    {
                        call();
                    }
                }

                //初始化搜索信息
                InitSearchInfoList(_vAllCategoryList[0].vGameItemList);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 根据关键字搜索游戏
        /// </summary>
        public List<CategoryGameItemInfo> SearchGameByKeyword(string sKeyword)
        {
            // Matching ignores case and surrounding spaces. An empty or whitespace-only keyword
            // returns an empty list. A null keyword throws to the caller, because nothing here
            // catches it.
            List<CategoryGameItemInfo> vRetList = new List<CategoryGameItemInfo>();
            string sKeywordEx = sKeyword.Trim().ToLower(); //过滤掉前后空格
            if (sKeywordEx.Length <= 0)
            {
                return vRetList;
            }

            // A search waits for any index rebuild that holds the lock. It then scans whatever
            // list is in place at that moment.
            lock (_objLock)
            {
                foreach (SearchInfo searchInfo in _vSearchInfoList)
                {
                    if (searchInfo.IsMatchKeyword(sKeywordEx))
                    {
                        // Results are the index's own copies, which hold only a name and an id.
                        // They are not the items in the category list, so their bIsSelected is
                        // separate.
                        vRetList.Add(searchInfo.objBaseInfo);
                    }
                }
            }
            return vRetList;
        }

        /// <summary>
        /// 初始化游戏搜索列表
        /// </summary>
        public void InitSearchInfoList(List<CategoryGameItemInfo> vGameInfoItems)
        {
            // Returns immediately; the rebuild runs on a thread-pool thread, and the caller gets
            // no signal when it ends.
            Task.Run(() => {
                try
                {
                    if (vGameInfoItems == null)
                    {
                        return;
                    }

                    //过滤掉前后空格
                    lock (_objLock)
                    {
                        // Clearing and refilling happen under one lock, so a search sees either
                        // the old index or the finished new one. An exception part way through,
                        // such as from a null game name, leaves a partial list.
                        _vSearchInfoList.Clear();
                        foreach (CategoryGameItemInfo item in vGameInfoItems)
                        {
                            string sGameNameEx = item.sGameName.Trim().ToLower();
                            // A name that is blank after trimming gets no entry, so it can never
                            // be found.
                            if (sGameNameEx.Length > 0)
                            {
                                List<SearchKeyInfo> vSearchKeyInfoList = _GenerateSearchKeyInfoList(sGameNameEx);

                                // objBaseInfo = { ... } is a nested object initializer. It sets
                                // properties on the instance created by the field initializer
                                // instead of assigning a new object.
                                SearchInfo searchInfo = new SearchInfo()
                                { 
                                    vSearchKeyInfoList = vSearchKeyInfoList,
                                    objBaseInfo = 
                                    {
                                        sGameName = item.sGameName,
                                        iGameId = item.iGameId
                                    }
                                };

                                _vSearchInfoList.Add(searchInfo);
                            }

                        }
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// 根据要搜索的文本内容，生成SearchInfo
        /// </summary>
        /// <param name="sText"></param>
        /// <returns></returns>
        List<SearchKeyInfo> _GenerateSearchKeyInfoList(string sText)
        {
            // The lowercase text always becomes the first key, so a plain substring search still
            // works if pinyin conversion fails. The other two keys are added inside the try.
            List<SearchKeyInfo> vRetList = new List<SearchKeyInfo> ();

            string sTextLower = sText.ToLower();

            //直接加入
            SearchKeyInfo searchKeyInfoRaw = new SearchKeyInfo() 
            { 
                sSearchKey = sTextLower
            };
            vRetList.Add(searchKeyInfoRaw);

            try
            {
                //加入拆字拼音
                string sCacheEnglish = "";
                SearchKeyInfo searchKeyInfoSplitPinyin = new SearchKeyInfo();
                for (int iIndex = 0; iIndex < sTextLower.Length; iIndex++)
                {
                    string sOneChar = sTextLower.Substring(iIndex, 1);

                    // Characters that Encoding.Default stores in a single byte, such as ASCII
                    // letters and digits, are buffered into one run. Every other character is
                    // spelled out in pinyin.
                    if (Encoding.Default.GetBytes(sOneChar).Length == 1)
                    {
                        //英文
                        sCacheEnglish += sOneChar;
                    }
                    else
                    {
                        //英文加入
                        if (sCacheEnglish.Length > 0)
                        {
                            // Before a pinyin syllable is added, the buffered run is flushed and
                            // its start offset recorded, so a match may begin at that run.
                            searchKeyInfoSplitPinyin.vIndexList.Add(searchKeyInfoSplitPinyin.sSearchKey.Length, 0);
                            searchKeyInfoSplitPinyin.sSearchKey += sCacheEnglish;
                            sCacheEnglish = "";
                        }

                        //转拼音加入
                        string sChinescePinyin = NPinyin.Pinyin.GetPinyin(sOneChar);
                        sChinescePinyin = sChinescePinyin.ToLower();
                        // Each syllable's start offset is recorded as well. Example: "ab" followed
                        // by two characters whose pinyin are four and seven letters gives a
                        // 13-letter key with offsets 0, 2 and 6.
                        searchKeyInfoSplitPinyin.vIndexList.Add(searchKeyInfoSplitPinyin.sSearchKey.Length, 0);
                        searchKeyInfoSplitPinyin.sSearchKey += sChinescePinyin;
                    }
                }
                //尾巴
                if (sCacheEnglish.Length > 0)
                {
                    // A run at the end of the text is flushed the same way. A name with no
                    // multi-byte characters therefore gets a key equal to its text, with offset 0
                    // only.
                    searchKeyInfoSplitPinyin.vIndexList.Add( searchKeyInfoSplitPinyin.sSearchKey.Length, 0);
                    searchKeyInfoSplitPinyin.sSearchKey += sCacheEnglish;
                }
                vRetList.Add(searchKeyInfoSplitPinyin);

                //加入首字母 
                string sTextPinyinInitials = NPinyin.Pinyin.GetInitials(sTextLower);
                sTextPinyinInitials = sTextPinyinInitials.ToLower();
                SearchKeyInfo searchKeyInfoSplitPinyinInitials = new SearchKeyInfo()
                {
                    sSearchKey = sTextPinyinInitials
                };
                vRetList.Add(searchKeyInfoSplitPinyinInitials);

            }
            catch (Exception)
            {
            }

            // If an exception occurs, the keys added so far are still returned, and that always
            // includes the raw one.
            return vRetList;
        }

        /// <summary>
        /// One searchable spelling of a name. When vIndexList holds offsets, a match counts only if
        /// it starts at one of them; the dictionary serves as a set of offsets.
        /// </summary>
        class SearchKeyInfo
        {
            public string sSearchKey = "";
             //全半角需要定位 key=从0开始的索引值，value = 0
            public Dictionary<int, int> vIndexList = new Dictionary<int, int>();

            public bool IsMatchKey(string keyword)
            {
                // Only the first occurrence is tested. With offsets {0,2,6}, a keyword first found
                // at 2 matches, but one first found at 3 fails even if it also occurs at 6.
                int iIndex = sSearchKey.IndexOf(keyword);
                if (iIndex < 0)
                {
                    return false;
                }

                //无需定位
                if (vIndexList.Count <= 0)
                {
                    return true;
                }

                //需要定位
                if (vIndexList.ContainsKey(iIndex))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Pairs the keys generated for one game with the name and id that a match returns.
        /// </summary>
        class SearchInfo
        {
            public CategoryGameItemInfo objBaseInfo = new CategoryGameItemInfo();

            public List<SearchKeyInfo> vSearchKeyInfoList = new List<SearchKeyInfo>();

            public bool IsMatchKeyword(string keyword)
            {
                // A game matches when any one of its keys matches.
                foreach (SearchKeyInfo searchKeyInfo in vSearchKeyInfoList)
                {
                    if (searchKeyInfo.IsMatchKey(keyword))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}

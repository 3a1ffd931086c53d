/*
 * Fetches the game category list from the server and turns it into bindable category items, two
 * capped recommendation lists and a keyword search index. FetchGameCategory sends the request with
 * the caller's callback attached. The reply handler rebuilds the game map, the categories and the
 * recommendations, sets the fetched flag, runs the callback and then indexes the first category's
 * games. The index is built on a background task under a lock that SearchGameByKeyword also takes,
 * so a search waits for any rebuild in progress.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using ZENTERIX;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// Search results are separate instances of this type, so selecting one does not change
    /// bIsSelected on the matching entry in a category list.
    /// </summary>
    public class CategoryGameItemInfo : ViewModelBase
    {
        string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set
            {
                Set(nameof(sGameName), ref _sGameName, value);
            }
        }

        int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set
            {
                Set(nameof(iGameId), ref _iGameId, value);
            }
        }

        bool _bIsSelected = false;
        public bool bIsSelected
        {
            get { return _bIsSelected; }
            set
            {
                Set(nameof(bIsSelected), ref _bIsSelected, value);
            }
        }
    }

    /// <summary>
    /// Only bIsChecked goes through Set; sName and vGameItemList are plain members filled once
    /// while the reply is parsed.
    /// </summary>
    public class CategoryItem : ViewModelBase
    {
        public string sName { get; set; } = "";

        public List<CategoryGameItemInfo> vGameItemList = new List<CategoryGameItemInfo>();

        bool _bIsChecked = false;
        public bool bIsChecked
        {
            get
            {
                return _bIsChecked;
            }
            set
            {
                Set(nameof(bIsChecked), ref _bIsChecked, value);
            }
        }
    }

    public class GameCategoryManager
    {
        /// <summary>
        /// Lazy creates the single shared instance on the first access to Instance, and its default
        /// mode lets only one thread run the factory.
        /// </summary>
        private static readonly Lazy<GameCategoryManager> lazyVM = new Lazy<GameCategoryManager>(() => new GameCategoryManager());
        public static GameCategoryManager Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }
        
        #region 搜索列表

        class SearchKeyInfo
        {
            /// <summary>
            /// 是否匹配当前的关键字
            /// 1.判断当前文本中是否存在关键字
            ///  2.如果存在关键字：判断是否指定了匹配的索引位置
            ///    1.如果没有指定索引位置：那么只要匹配了关键字的第一个字母，那么就认为匹配
            ///    2.如果指定了索引位置：那么只有匹配在索引位置匹配的才返回true，否则为FALSE
            /// </summary>
            /// <param name="keyword"></param>
            /// <returns></returns>
            public bool IsMatchKey(string keyword)
            {
                // IndexOf finds only the first occurrence, so when segment starts are recorded,
                // the keyword matches only if that occurrence begins a segment. Example: key
                // "abwang" with starts {0, 2} accepts "wa" (found at 2) but rejects "bw" (found at
                // 1).
                int iFindXs = sSearchKey.IndexOf(keyword);
                if (iFindXs < 0)
                {
                    return false;
                }
                else if (vIndexList.Count <= 0)
                {
                    return true;
                }
                return vIndexList.ContainsKey(iFindXs);
            }

            /// <summary>
            /// Lowercased text the keyword is searched in: the plain name, its pinyin form or its
            /// initials.
            /// </summary>
            public string sSearchKey = "";

            ///存储查询文本中需要查找的索引
            public Dictionary<int, int> vIndexList = new Dictionary<int, int>();
        }

        class SearchInfo
        {
            /// <summary>
            /// A game matches when any one of its keys matches, and an empty key list never
            /// matches.
            /// </summary>
            public bool IsMatchKeyword(string keyword)
            {
                foreach (var item in vSearchKeyInfoList)
                {
                    if (item.IsMatchKey(keyword))
                    {
                        return true;
                    }
                }

                return false;
            }

            public CategoryGameItemInfo objBaseInfo = new CategoryGameItemInfo();
            ///搜索列表
            public List<SearchKeyInfo> vSearchKeyInfoList = new List<SearchKeyInfo>();
        }

        object _objLock = new object();
        List<SearchInfo> _vSearchInfoList = new List<SearchInfo>();

        #endregion

        /// <summary>
        /// Maps game id to game info and is replaced whole on each reply. It is empty until the
        /// first reply arrives, so GetGameInfoByGameId returns null before then.
        /// </summary>
        Dictionary<int, GameFixInfo> dicAllGameFixInfo = new Dictionary<int, GameFixInfo>();

        int kMaxRecommendClassCount = 20;


        private List<GameFixInfo> _vRecommendGameClassList = new List<GameFixInfo>();

        private List<GameFixInfo> _vRecommendEntertainmentClassList = new List<GameFixInfo>();

        private ObservableCollection<CategoryItem> _vAllCategoryList = new ObservableCollection<CategoryItem>();


        /// <summary>
        /// Set only after a reply has been parsed and carried a category list; a reply that fails
        /// to parse or lacks that list leaves it unchanged.
        /// </summary>
        bool bFetched = false;
        public bool HasFetched()
        {
            return bFetched;
        }

        /// <summary>
        /// Returns the same collection instance every time; replies clear and refill it in place,
        /// so bound views keep their reference.
        /// </summary>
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
        /// 获得指定的游戏信息
        /// </summary>
        /// <param name="iGameId"></param>
        /// <returns></returns>
        public GameFixInfo GetGameInfoByGameId(int iGameId)
        {
            try
            {
                if (dicAllGameFixInfo.ContainsKey(iGameId))
                {
                    return dicAllGameFixInfo[iGameId];
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 获取游戏分类列表
        /// </summary>
        /// <param name="actCallback">获取完毕回调</param>
        public void FetchGameCategory(Action actCallback)
        {
            try
            {
                GetAllCategoryGameReq req = new GetAllCategoryGameReq();
                req.tId = new UserId()
                {
                    sZenteRixUA = "pc_exe&1.0&official",
                };

                var taf = new TafReq();
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getAllCategoryGame");
                // The callback travels as the request context and is recovered in
                // OnReqAllClassDataFinish. It is invoked only if the reply is processed up to that
                // point, so a failed fetch never calls it.
                taf.reqContext = actCallback;
                taf.OnCallRsp = OnReqAllClassDataFinish;
                NetService.Instance.Req(taf);
            }
            catch { }
        }

        void OnReqAllClassDataFinish(TafRsp pack)
        {
            try
            {
                GetAllCategoryGameRsp rsp = WupHelper.PacketToResp<GetAllCategoryGameRsp>(pack.rspPack);
                // If the reply is missing or has no category list, every list and the fetched flag
                // stay as they were.
                if (rsp == null || rsp.vCategoryInfo == null)
                {
                    return;
                }

                //游戏信息
                dicAllGameFixInfo = rsp.tAllGameMd5Info?.tMapGameFixInfo?.mGameFixInfo ?? new Dictionary<int, GameFixInfo>();


                // The game map was taken from the response just above; a response without one
                // gives an empty map, so the categories are still listed.
                _vAllCategoryList.Clear();
                _vRecommendEntertainmentClassList.Clear();
                _vRecommendGameClassList.Clear();

                Dictionary<int, int> dicRecommendEntertainmentClassList = new Dictionary<int, int>();

                // Holds the first 60 game ids found across all categories in reply order; the game
                // recommendation list is drawn from this pool. An id listed in several categories
                // appears more than once.
                List<int> vBackupGameList = new List<int>();

                foreach (var info in rsp.vCategoryInfo)
                {
                    if (info == null)
                    {
                        continue;
                    }

                    CategoryItem categoryItem = new CategoryItem()
                    {
                        sName = info.sCategoryName
                    };

                    bool bIsEntertainmentCategory = categoryItem.sName == "娱乐天地";

                    if (info.vCategoryGameList != null && rsp.tAllGameMd5Info != null && rsp.tAllGameMd5Info.tMapGameFixInfo != null && rsp.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo != null)
                    {
                        foreach (var gameInfo in info.vCategoryGameList)
                        {
                            // Games absent from the reply's game map are left out of the category
                            // entirely.
                            if (rsp.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo.ContainsKey(gameInfo.iGameId))
                            {
                                GameFixInfo gameFixInfo = dicAllGameFixInfo[gameInfo.iGameId];

                                CategoryGameItemInfo categoryGameItem = new CategoryGameItemInfo()
                                {
                                    sGameName = gameFixInfo.sGameFullName,
                                    iGameId = gameFixInfo.iGameId,
                                };
                                categoryItem.vGameItemList.Add(categoryGameItem);
                                if (bIsEntertainmentCategory && _vRecommendEntertainmentClassList.Count < kMaxRecommendClassCount)
                                {
                                    _vRecommendEntertainmentClassList.Add(dicAllGameFixInfo[gameInfo.iGameId]);
                                    dicRecommendEntertainmentClassList.Add(gameInfo.iGameId, 0);
                                }

                                if (vBackupGameList.Count < 60)
                                {
                                    vBackupGameList.Add(gameInfo.iGameId);
                                }
                            }
                        }
                    }
                    _vAllCategoryList.Add(categoryItem);
                }

                // An empty game map means no game passed the filter above, so the pool is empty
                // and this pass is skipped.
                if (dicAllGameFixInfo.Count > 0)
                {
                    foreach (var item in vBackupGameList)
                    {
                        if (_vRecommendGameClassList.Count >= kMaxRecommendClassCount)
                        {
                            break;
                        }

                        // Skips ids already recommended as entertainment and repeats from other
                        // categories. Example: pool [5, 7, 5, 9] with 7 in entertainment yields
                        // [5, 9].
                        if (!dicRecommendEntertainmentClassList.ContainsKey(item) && !_vRecommendGameClassList.Exists(g => g.iGameId == item))
                        {
                            _vRecommendGameClassList.Add(rsp.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo[item]);
                        }
                    }
                }


                // Marked before the callback so that code run by the callback sees HasFetched as
                // true.
                bFetched = true;

                if (pack.reqContext != null)
                {
                    Action actCallback = pack.reqContext as Action;
                    actCallback?.Invoke();
                }

                // Only the first category's games are indexed for search, and the index is built
                // on a background task after the callback returns.
                InitSearchInfoList(_vAllCategoryList[0].vGameItemList);
            }
            catch { }
        }

        /// <summary>
        /// Returns a new list of base-info copies in index order; a blank keyword returns an empty
        /// list without taking the lock.
        /// </summary>
        public List<CategoryGameItemInfo> SearchGameByKeyword(string sKeyword)
        {
            List<CategoryGameItemInfo> vResult = new List<CategoryGameItemInfo>();
            // The keyword is trimmed and lowercased to match the lowercased keys. It must not be
            // null, since Trim is called on it.
            string sKeywordLove = sKeyword.Trim().ToLower();
            if (sKeywordLove.Length > 0)
            {
                lock (_objLock)
                {
                    foreach (var item in _vSearchInfoList)
                    {
                        if (item.IsMatchKeyword(sKeywordLove))
                        {
                            vResult.Add(item.objBaseInfo);
                        }
                    }
                }
            }
            return vResult;
        }

        /// <summary>
        /// Returns at once while the rebuild runs on a thread-pool task; exceptions there are
        /// swallowed.
        /// </summary>
        public void InitSearchInfoList(List<CategoryGameItemInfo> vGameInfoItems)
        {
            Task.Run(
            () =>
            {
                try
                {
                    if (vGameInfoItems == null)
                    {
                        return;
                    }

                    lock (_objLock)
                    {
                        // Clearing and refilling happen under one hold of the lock, so a search
                        // never sees a half-built list.
                        _vSearchInfoList.Clear();
                        foreach (var item in vGameInfoItems)
                        {
                            string sSearchGameName = item.sGameName.Trim().ToLower();
                            if (sSearchGameName.Length <= 0)
                            {
                                continue;
                            }

                            List<SearchKeyInfo> vSearchKeyInfoList = _GenerateSearchKeyInfoList(sSearchGameName);

                            // The nested initializer sets properties on the CategoryGameItemInfo
                            // the field already created, which gives each entry its own copy of
                            // name and id.
                            SearchInfo searchInfo = new SearchInfo
                            {
                                vSearchKeyInfoList = vSearchKeyInfoList,
                                objBaseInfo = { sGameName = item.sGameName, iGameId = item.iGameId },
                            };

                            _vSearchInfoList.Add(searchInfo);
                        }
                    }
                }
                catch(Exception) { }
            }
            );
        }

        /// <summary>
        /// Builds up to three keys for one name: the lowercased text, that text with each
        /// multi-byte character spelled out in pinyin, and the pinyin initials. If pinyin
        /// conversion throws, only the keys added so far are returned, so the plain text key is
        /// always present.
        /// </summary>
        private List<SearchKeyInfo> _GenerateSearchKeyInfoList(string sText)
        {
            List<SearchKeyInfo> vResult = new List<SearchKeyInfo>();
            string sLoveText = sText.ToLower();

            //首先：把原始文本添加到索引
            SearchKeyInfo originalText = new SearchKeyInfo()
            {
                sSearchKey = sLoveText,
            };
            vResult.Add(originalText);

            try
            {
                //然后：获得全拼索引
                //由于组件中在获得拼音时，对于可以不用获得拼音的中文，默认会加一个空格
                //那么现在包含两个部分
                // xx中文yyy：[xx][拼音][yyyy] 使用Pinyin.GetPinyin方法处理
                

                //这个需要额外拆分合并处理

                string sPart = "";
                SearchKeyInfo fullPart = new SearchKeyInfo();
                for (int i = 0; i < sLoveText.Length; ++i)
                {
                    string sTempChar = sLoveText.Substring(i, 1);
                    // A character that takes one byte in Encoding.Default is kept as is and
                    // gathered into a run; any other character is spelled out in pinyin.
                    int nCharCount = Encoding.Default.GetBytes(sTempChar).Length;
                    if (nCharCount == 1)
                    {
                        sPart += sTempChar;
                    }
                    else
                    {
                        // The pending single-byte run is flushed first with its start recorded, so
                        // plain runs and each pinyin spelling become separate segments. Example:
                        // "ab" followed by a converted character records starts 0 and 2.
                        if (sPart.Length > 0)
                        {
                            fullPart.vIndexList.Add(fullPart.sSearchKey.Length, 0);
                            fullPart.sSearchKey += sPart;
                            sPart = "";
                        }
                        string sChinesePart = NPinyin.Pinyin.GetPinyin(sTempChar);
                        sChinesePart = sChinesePart.ToLower();
                        fullPart.vIndexList.Add(fullPart.sSearchKey.Length, 0);
                        fullPart.sSearchKey += sChinesePart;
                    }
                }
                if (sPart.Length > 0)
                {
                    fullPart.vIndexList.Add(fullPart.sSearchKey.Length, 0);
                    fullPart.sSearchKey += sPart;
                }
                vResult.Add(fullPart);


                //最后：获得首字母索引
                string sFirstChar = NPinyin.Pinyin.GetInitials(sLoveText);
                sFirstChar = sFirstChar.ToLower();
                // Initials come from the whole lowercased text and carry no segment starts, so any
                // substring of them matches.
                SearchKeyInfo firstSearchInfo = new SearchKeyInfo()
                {
                    sSearchKey = sFirstChar,
                };
                vResult.Add(firstSearchInfo);
            }
            catch (Exception){ }
            return vResult;
        }

    }
}

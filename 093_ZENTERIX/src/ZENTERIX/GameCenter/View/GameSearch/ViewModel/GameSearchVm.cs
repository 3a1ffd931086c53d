/*
 * Holds the search results and the card size shown by the search result view, as a lazily created
 * singleton. InsertGameInfo turns each related-game record into a GameSearchInfo and registers it
 * with GamesManager. For each record it also starts the icon load and builds up to two tags, then
 * swaps in the whole new collection at once. CardWidth is set by the view's size handler;
 * CardHeight starts at 217.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameSearch.Model;
using BelvaTra.UI;
using ShareGameCenterMsg;

namespace Zenterix.GameCenter.View.GameSearch.ViewModel
{
    internal class GameSearchVm : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, even when it is first read
        /// from several threads.
        /// </summary>
        private static readonly Lazy<GameSearchVm> Lazy = new Lazy<GameSearchVm>(() => new GameSearchVm());
        public static GameSearchVm Instance => Lazy.Value;

        #region 属性

        /// <summary>
        /// 卡片的宽度。
        /// </summary>
        public double CardWidth
        {
            get { return _cardWidth; }
            set { Set(ref _cardWidth, value); }
        }

        private double _cardWidth = 179;

        /// <summary>
        /// 卡片的高度。
        /// </summary>
        public double CardHeight
        {
            get { return _cardHeight; }
            set { Set(ref _cardHeight, value); }
        }

        private double _cardHeight = 217;

        public ObservableCollection<GameSearchInfo> SearchGameInfos
        {
            get { return _searchGameInfos; }
            set { SetProperty(ref _searchGameInfos, value); }
        }

        private ObservableCollection<GameSearchInfo> _searchGameInfos = new ObservableCollection<GameSearchInfo>();

        #endregion

        #region 方法
        /// <summary>
        /// 插入根据游戏相关信息。
        /// </summary>
        public void InsertGameInfo(List<GameRelatedInfo> gameInfo)
        {
            if (gameInfo == null || gameInfo.Count < 0)
                return;
            // Results are built in a fresh collection that replaces SearchGameInfos at the end, so
            // the bound list changes once and old results are dropped rather than merged.
            var madeSet = new ObservableCollection<GameSearchInfo>();
            foreach (var item in gameInfo)
            {
                var info = new GameSearchInfo();
                var manageModel = new GameManageModel()
                {
                    GameType = 1,
                    ApkInfo = item.ApkInfo,
                    GameId = item.GameId.ToString(),
                    GameName = item.GameName,
                    GameIcon = item.GameIcon,
                };
                // The entry returned by AddGame becomes AppGameInfo, which the click handlers use
                // for the game action and for the type and URL in reports.
                info.AppGameInfo = GamesManager.Instance.AddGame(manageModel);
                info.GameId = item.GameId;
                info.GameName = item.GameName;
                info.GameTags = item.GameTags;
                info.GameDesc = item.GameDesc;
                // IsShowNewTags is true only when the description is null or whitespace.
                info.IsShowNewTags = string.IsNullOrWhiteSpace(item.GameDesc);

                // The cache key is derived from the icon URL with the same size arguments passed
                // to the download, and the callback sets the icon only when its key matches this
                // one.
                var sMd5 = ImageDownLoadHelper.GetUrlMd5(item.GameIcon, 80, 0);
                ImageDownLoadHelper.GetFileCacheImageOrDownLoad(
                    sMd5,
                    item.GameIcon,80,0,
                    (key, image) =>
                    {
                        if (key == sMd5)
                        {
                            info.GameIcon = image;
                        }
                    });

                // Only the first two tags are kept, and the first is marked not to show a split:
                // tags A, B, C give A and B.
                var index = 0;
                foreach (var tag in item.GameTags)
                {
                    if (index > 1)
                        break;
                    var gameTagInfo = new GameTagInfo();
                    if (index == 0)
                        gameTagInfo.IsShowSplit = false;
                    gameTagInfo.TagName = tag;
                    info.NewGameTags.Add(gameTagInfo);
                    index++;
                }

                madeSet.Add(info);
            }

            SearchGameInfos = madeSet;
        }
        #endregion
    }
}

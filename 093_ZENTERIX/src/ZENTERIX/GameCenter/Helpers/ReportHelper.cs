/*
 * Builds analytics events for the game center and sends each one through
 * BelvaTra.Report.WelriTo.ReportEventWithPropParam, the single sink every method here calls. Each
 * method turns UI data such as ranks, cards, tabs, popups or game lists into string key/value
 * pairs. It then adds a fixed event key, description, page and location. Item lists are serialized
 * into one JSON string under content_list, and optional keys are added only when their input is
 * non-empty. The four methods that take a list send nothing when the list is empty. The methods
 * keep no state of their own.
 */
using Zenterix.GameCenter.View.GameRank.Model;
using System;
using System.Collections.Generic;
using System.Text.Json;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.Helpers
{
    /// <summary>
    /// Sends analytics events through WelriTo. Each call passes an event key, an optional
    /// description, a list of property pairs, a page name and a location. A single instance is
    /// created lazily on first use.
    /// </summary>
    class ReportHelper
    {
        /// <summary>
        /// Returns the same object on every access; the Lazy below creates it on the first access
        /// only.
        /// </summary>
        public static ReportHelper Instance
        {
            get { return LazyInstance.Value; }
        }

        /// <summary>
        /// Lazy in its default mode runs this factory once, even when several threads ask for
        /// Instance at the same time.
        /// </summary>
        static readonly Lazy<ReportHelper> LazyInstance = new Lazy<ReportHelper>(() => { return new ReportHelper(); });

        public void ImpressionPageView(string sCurPage, long gameId = 0)
        {
            // The list stays null when gameId is 0 or negative, so the page view goes out with no
            // properties at all. For example, gameId 42 sends gameid "42".
            List<Tuple<string, string>> filterArray = null;
            if (gameId > 0)
            {
                filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("gameid", gameId.ToString()));
            }
            // The description and location are empty, so only the page name tells where the view
            // happened.
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("pageview/page", "", filterArray, sCurPage, "");
        }

        public void ClickClassType(string tagName, int index, string sCurPage, string sCurLocation)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("label_name", tagName));
            // The index is sent exactly as given, with no shift, unlike the rank methods that
            // subtract one.
            filterArray.Add(new Tuple<string, string>("indexpos", index.ToString()));
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamecenter_label", "", filterArray, sCurPage, sCurLocation);
        }

        public void ImpressionClassType(List<GameTypeInfo> list, string sCurPage, string sCurLocation)
        {
            // All items are converted before the emptiness check, so an empty list sends nothing.
            // A null list throws at the foreach, and this method has no catch to stop it.
            List<ClassReportJson> jsonList = new List<ClassReportJson>();
            foreach (var it in list)
            {
                ClassReportJson jsonObj = new ClassReportJson
                {
                    label_name = it.TagName,
                    indexpos = it.Index,
                };

                jsonList.Add(jsonObj);
            }

            if (jsonList.Count <= 0)
            {
                return;
            }

            // The whole list goes out as one JSON array string under content_list: one event per
            // call, not one per label.
            string json = JsonSerializer.Serialize(jsonList);
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("content_list", json));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/gamecenter_label", "曝光游戏分类标签", filterArray, sCurPage, sCurLocation);
        }

        public void ImpressionGameCard(List<GameReportJson> list, string classTypeName, string sCurPage, string sCurLocation)
        {
            // The caller supplies ready-made GameReportJson items, so the list is serialized as it
            // comes, with no conversion step.
            if (list.Count <= 0)
            {
                return;
            }

            string json = JsonSerializer.Serialize(list);
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("content_list", json));
            // label_name is left out entirely when no class type is given, rather than sent as an
            // empty string.
            if (!string.IsNullOrEmpty(classTypeName))
            {
                filterArray.Add(new Tuple<string, string>("label_name", classTypeName));
            }
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/gamecenter_card", "曝光游戏卡片", filterArray, sCurPage, sCurLocation);
        }

        public void ClickGameCard(GameReportJson it, string area, string tagName, string sCurPage, string sCurLocation, string btnName)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("gameid", it.gameid.ToString()));
            filterArray.Add(new Tuple<string, string>("indexpos", it.indexpos.ToString()));
            filterArray.Add(new Tuple<string, string>("area", area));
            filterArray.Add(new Tuple<string, string>("gamename", it.gamename));
            filterArray.Add(new Tuple<string, string>("gametype", it.gametype.ToString()));
            filterArray.Add(new Tuple<string, string>("url", it.url));
            // label_name and button_name are each optional; an empty value drops the key instead
            // of sending "".
            if (!string.IsNullOrEmpty(tagName))
            {
                filterArray.Add(new Tuple<string, string>("label_name", tagName));
            }
            if (!string.IsNullOrEmpty(btnName))
            {
                filterArray.Add(new Tuple<string, string>("button_name", btnName));
            }
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamecenter_card", "点击游戏卡片", filterArray, sCurPage, sCurLocation);
        }

        public void ClickGameDetailBtn(long gameId, string btnName, string downLoadType)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("gameid", gameId.ToString()));
            filterArray.Add(new Tuple<string, string>("button_name", btnName));
            // This is an exact, case-sensitive comparison. Only the button name "download" adds
            // downloadtype, and then always with the value "automatic".
            if (btnName == "download")
            {
                filterArray.Add(new Tuple<string, string>("downloadtype", "automatic"));
            }

            // Page and location are fixed, so this event is always attributed to the detail page's
            // main button, whoever calls it.
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamedetail_button", "", filterArray, "游戏详情页", "主按钮");
        }

        public void ClickMore(string sCurPage, string sCurLocation)
        {
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/more", "点击去找游戏按钮", null, sCurPage, sCurLocation);
        }

        public void ImpressionRank(List<GameRankItem> list, string rankName)
        {
            List<GameReportJson> jsonList = new List<GameReportJson>();
            foreach (var it in list)
            {
                // RankNum is one-based while indexpos is zero-based, so rank 1 is sent as index 0.
                GameReportJson jsonObj = new GameReportJson
                {
                    gameid = it.GameId,
                    indexpos = it.RankNum - 1,
                    gamename = it.GameName,
                };

                // Games without AppGameInfo keep GameReportJson's own defaults for gametype and
                // url. Every rank item still yields exactly one entry.
                if (it.AppGameInfo != null)
                {
                    // GameType is cast to its integer, so the number, not the enum name, ends up
                    // in the JSON.
                    jsonObj.gametype = (int)it.AppGameInfo.GameType;
                    jsonObj.url = it.AppGameInfo.GameUrl;
                }

                jsonList.Add(jsonObj);
            }

            if (jsonList.Count <= 0)
            {
                return;
            }

            string json = JsonSerializer.Serialize(jsonList);
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("rank_name", rankName));
            filterArray.Add(new Tuple<string, string>("content_list", json));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/gamecenter_rank", "曝光游戏榜单（除页游）", filterArray, "游戏厅", "推荐/游戏榜单");
        }

        public void ImpressionWebGameRank(List<GameRankItem> list)
        {
            List<WebGameReportJson> jsonList = new List<WebGameReportJson>();
            foreach (var it in list)
            {
                // Web game entries carry only the name and the zero-based position, with no game
                // id, type or URL.
                WebGameReportJson jsonObj = new WebGameReportJson
                {
                    gamename = it.GameName,
                    indexpos = it.RankNum - 1
                };

                jsonList.Add(jsonObj);
            }

            if (jsonList.Count <= 0)
            {
                return;
            }

            string json = JsonSerializer.Serialize(jsonList);
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("content_list", json));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/webgame_rank", "曝光页游游戏榜单", filterArray, "游戏厅", "推荐/游戏榜单");
        }

        public void ClickWebGameRank(string gameName, int index)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("gamename", gameName));
            // Expects a one-based index, matching RankNum. For example, index 3 is sent as "2",
            // which lines the click up with the impression's indexpos.
            filterArray.Add(new Tuple<string, string>("indexpos", (index - 1).ToString()));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/webgame_rank", "点击页游游戏榜单", filterArray, "游戏厅", "推荐/游戏榜单");
        }

        // area： card/button
        public void ClickRank(string rankName, GameRankItem it, string area, string btnName = "")
        {
            // Clicks without a rank name are dropped silently, and so are button clicks without a
            // button name. A click with area "card" and an empty btnName is still sent, only
            // without button_name.
            if (string.IsNullOrEmpty(rankName))
            {
                return;
            }
            if (area == "button" && string.IsNullOrEmpty(btnName))
            {
                return;
            }
            
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("rank_name", rankName));
            filterArray.Add(new Tuple<string, string>("gameid", it.GameId.ToString()));
            // The same one-based to zero-based shift as in ImpressionRank, so rank 5 becomes "4".
            filterArray.Add(new Tuple<string, string>("indexpos", (it.RankNum-1).ToString()));
            filterArray.Add(new Tuple<string, string>("area", area));
            filterArray.Add(new Tuple<string, string>("gamename", it.GameName));
            if (it.AppGameInfo != null)
            {
                // The integer cast matches what ImpressionRank serializes, so click and impression
                // report the same gametype value.
                filterArray.Add(new Tuple<string, string>("gametype", ((int)it.AppGameInfo.GameType).ToString()));
                filterArray.Add(new Tuple<string, string>("url", it.AppGameInfo.GameUrl));
            }
            if (!string.IsNullOrEmpty(btnName))
            {
                filterArray.Add(new Tuple<string, string>("button_name", btnName));
            }

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamecenter_rank", "点击游戏榜单（除页游）", filterArray, "游戏厅", "推荐/游戏榜单");
        }

        public void ClickAllGameEntrance(string sCurPage, string sCurLocation)
        {
            // The page and location are fixed, so every call reports the same place.
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/allgamecenter_entrance", "点击游戏分类标签", null, "游戏厅", "推荐/全部游戏");
        }

        public void ImpressionAbnormalPopup(string type)
        {
            // The impression and click for the abnormal popup share the type key, page and
            // location, so a click can be matched with its impression.
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("type", type));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/gamecenter_abnormal_popup", "", filterArray, "游戏中心", "异常提示弹窗");
        }

        public void ClickAbnormalPopup(string type, string btnName)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("type", type));
            filterArray.Add(new Tuple<string, string>("button_name", btnName));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamecenter_abnormal_popup", "", filterArray, "游戏中心", "异常提示弹窗");
        }
        
        public void ImpressionOrderPopup(long gameId)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("gameid", gameId.ToString()));

            // Page and location are sent empty, so this event is identified only by its key and
            // the game id.
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/game_order_success", "", filterArray, "", "");
        }

        public void ClickOrderPopup(long gameId, string btnName, int auto)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("gameid", gameId.ToString()));
            filterArray.Add(new Tuple<string, string>("button_name", btnName));
            // The auto flag goes out as its integer text, for example 1 becomes "1".
            filterArray.Add(new Tuple<string, string>("is_auto", auto.ToString()));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/game_order_success", "", filterArray, "", "");
        }

        public void ClickMyGameList(ViewModels.RecentGameViewModel it)
        {
            try
            {
                // A null item returns quietly inside the try; any other failure below is logged
                // and no event is sent.
                if (it == null)
                {
                    return;
                }
                
                var gameUrl = it.GameBase.GameUrl;
                var gameId = it.GameBase.GameId;
                // For a mini game with ad info, the reported id and URL come from the ad instead
                // of the game record. Every other game keeps the GameBase values.
                if (it.GameBase.GameType == GameTypeEnum.MiniGame && it.MiniGameAdInfo != null)
                {
                    gameUrl = it.MiniGameAdInfo.LandingUrl;
                    gameId = it.MiniGameAdInfo.MiniGameId;
                }

                // The flag comes from whether the new-game marker is visible. It is sent through
                // bool.ToString as "True" or "False", not as the "1"/"0" used by the update flags
                // in MetricReporter.
                bool isReddot = (it.GameBase.NewGameVisibility == System.Windows.Visibility.Visible);
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                filterArray.Add(new Tuple<string, string>("gametype", ((int)it.GameBase.GameType).ToString())); 
                // gameId is already a string, from GameBase or from the ad info, so it is added
                // without conversion.
                filterArray.Add(new Tuple<string, string>("gameid", gameId));
                filterArray.Add(new Tuple<string, string>("gamename", it.GameBase.ShowName));
                filterArray.Add(new Tuple<string, string>("url", gameUrl));
                filterArray.Add(new Tuple<string, string>("is_reddot", isReddot.ToString()));
                
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/mine_game_list", "点击我的游戏列表内容", filterArray, "通用页面", "左侧导航/游戏");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void ClickMyRecomGameList(GamePage.GameNavi.MyGame.Model.MyGameInfo it)
        {
            try
            {
                if (it == null)
                {
                    return;
                }
                
                List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
                // gametype is a fixed 5 rather than read from the item, and the id and URL always
                // come from MiniGameAdInfo. If reading them throws, the catch below logs it and no
                // event is sent.
                filterArray.Add(new Tuple<string, string>("gametype", 5.ToString())); 
                filterArray.Add(new Tuple<string, string>("gameid", it.MiniGameAdInfo.MiniGameId));
                filterArray.Add(new Tuple<string, string>("gamename", it.GameName));
                filterArray.Add(new Tuple<string, string>("url", it.MiniGameAdInfo.LandingUrl));
                
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/mine_game_recommend", "点击我的游戏下为你推荐列表内容", filterArray, "通用页面", "左侧导航/游戏");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void ClickGameCenterTab(string tabName)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("tab_name", tabName));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/game_room_tab", "点击切换游戏厅TAB", filterArray, "游戏厅", "");
        }

        /// <summary>
        /// The caller builds the JSON, and it is passed on unchanged under content_list, with no
        /// emptiness check.
        /// </summary>
        public void ImpressionGameCenterTab(string json)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("content_list", json));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/game_room_tab", "曝光游戏厅TAB", filterArray, "游戏厅", "");
        }

        public void ImpressionGameCenterTabToPage(string tabName)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("tab_name", tabName));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/game_room_tab_interface", "点位展示对应游戏厅TAB界面", filterArray, "游戏厅", "");
        }

        public void ImpressionCustomized(string name)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("customized", name));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/gamecenter_customized_entrance", "曝光游戏分类中定制入口", filterArray, "游戏厅", "推荐/全部游戏");
        }

        public void ClickCustomized(string name)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("customized", name));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamecenter_customized_entrance", "点击游戏分类定制入口", filterArray, "游戏厅", "推荐/全部游戏");
        }
        
        /// <summary>
        /// As with the game center tab impression, the caller supplies the JSON string, and it is
        /// sent as it comes.
        /// </summary>
        public void ImpressionMyGameTab(string json)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("content_list", json));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/mine_game_tab", "曝光我的游戏TAB", filterArray, "我的游戏", "");
        }

        public void ClickMyGameTab(string tabName)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("tab_name", tabName));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/mine_game_tab", "点击切换我的游戏TAB", filterArray, "我的游戏", "");
        }

        public void ImpressionMyGameTabToPage(string tabName)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            filterArray.Add(new Tuple<string, string>("tab_name", tabName));

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/mine_game_tab_interface", "点位展示我的游戏TAB界面", filterArray, "我的游戏", "");
        }
        
        public void ImpressionGameCenterTask()
        {
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/gamehall_task_moudule", "曝光游戏厅任务模块", null, "游戏厅", "推荐/任务入口");
        }

        public void ClickGameCenterTask(int btnType, int isFirst)
        {
            List<Tuple<string, string>> filterArray = new List<Tuple<string, string>>();
            // The button type goes out as its integer text under button_name. is_first is added
            // only when the type is 0, so other button types never carry it.
            filterArray.Add(new Tuple<string, string>("button_name", btnType.ToString()));
            if (btnType == 0)
            {
                filterArray.Add(new Tuple<string, string>("is_first", isFirst.ToString()));
            }

            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/gamehall_task_moudule", "点击游戏厅任务模块", filterArray, "游戏厅", "推荐/任务入口");
        }
    }
}

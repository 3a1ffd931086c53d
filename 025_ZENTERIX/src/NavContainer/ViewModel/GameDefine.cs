/*
 * Supplies the built-in defaults for the left navigation: a game list of four groups with six
 * items each, and a table that maps game ids to click-report keys. NavViewModel.Init uses the list
 * only when no saved group configuration exists, but it loads the report table on every call.
 * GameItemCommand looks each clicked id up in that table. Both builders swallow any exception and
 * return null, so a caller never gets a partly built result.
 */
using System;
using System.Collections.Generic;
using Zenterix.NavContainer.ViewModel;
using Zenterix.NavContainer;
using System.Collections.ObjectModel;
using Zenterix.NavContainer.NavCfg;

namespace Zenterix.NavContainer.ViewModel
{
    /// <summary>
    /// Holds only static builders, and each call creates new objects, so two callers never receive
    /// the same collection or dictionary.
    /// </summary>
    class GameDefine
    {
        /// <summary>
        /// 初始化游戏列表
        /// </summary>
        /// <returns></returns>
        internal static ObservableCollection<vGame> InitGameData()
        {
            // Any exception thrown while building is swallowed, and the method falls through to
            // return null, so the caller gets either all 24 items or nothing.
            try
            {
                ObservableCollection<vGame> vGameData = new ObservableCollection<vGame>();

                #region 网游竞技

                vGame classOne = new vGame();
                vGameData.Add(classOne);
                classOne.sClassName = "网游竞技";
                // Only this first group sets bShowDivdingLine to false, and the other three keep
                // the vGame default. GenerateGameListFromGameGroupList does the same by clearing
                // the flag on index 0 only.
                classOne.bShowDivdingLine = false;

                // Items appear in insertion order, not id order: this group lists ids 1, 4, 2, 6,
                // 393 and 862.
                GameItem gameItem_one_one = new GameItem();
                gameItem_one_one.iGameId = 1;
                gameItem_one_one.sGameName = "英雄联盟";
                classOne.vGameItems.Add(gameItem_one_one);

                GameItem gameItem_one_two = new GameItem();
                gameItem_one_two.iGameId = 4;
                gameItem_one_two.sGameName = "穿越火线";
                classOne.vGameItems.Add(gameItem_one_two);

                GameItem gameItem_one_three = new GameItem();
                gameItem_one_three.iGameId = 2;
                gameItem_one_three.sGameName = "DNF";
                classOne.vGameItems.Add(gameItem_one_three);

                GameItem gameItem_one_four = new GameItem();
                gameItem_one_four.iGameId = 6;
                gameItem_one_four.sGameName = "魔兽DOTA";
                classOne.vGameItems.Add(gameItem_one_four);

                GameItem gameItem_one_five = new GameItem();
                gameItem_one_five.iGameId = 393;
                gameItem_one_five.sGameName = "炉石传说";
                classOne.vGameItems.Add(gameItem_one_five);

                // Id 862 has no entry in InitReportInfo, so a click on it still opens its live
                // list but posts no click event.
                GameItem gameItem_one_six = new GameItem();
                gameItem_one_six.iGameId = 862;
                gameItem_one_six.sGameName = "CS:GO";
                classOne.vGameItems.Add(gameItem_one_six);


                #endregion

                #region 单机热游

                vGame classTwo = new vGame();
                vGameData.Add(classTwo);
                // Unlike the first group, this one never touches bShowDivdingLine.
                classTwo.sClassName = "单机热游";

                GameItem gameItem_two_one = new GameItem();
                gameItem_two_one.iGameId = 2793;
                gameItem_two_one.sGameName = "绝地求生";
                classTwo.vGameItems.Add(gameItem_two_one);

                GameItem gameItem_two_two = new GameItem();
                // Ids are not confined to a small range: 100032 here and 100049 in the fourth
                // group sit beside two- to four-digit ids.
                gameItem_two_two.iGameId = 100032;
                gameItem_two_two.sGameName = "主机游戏";
                classTwo.vGameItems.Add(gameItem_two_two);

                GameItem gameItem_two_three = new GameItem();
                gameItem_two_three.iGameId = 1732;
                gameItem_two_three.sGameName = "我的世界";
                classTwo.vGameItems.Add(gameItem_two_three);

                GameItem gameItem_two_four = new GameItem();
                gameItem_two_four.iGameId = 1997;
                gameItem_two_four.sGameName = "方舟";
                classTwo.vGameItems.Add(gameItem_two_four);

                GameItem gameItem_two_five = new GameItem();
                gameItem_two_five.iGameId = 411;
                gameItem_two_five.sGameName = "怀旧经典";
                classTwo.vGameItems.Add(gameItem_two_five);

                // 5011 is one of four default ids (with 862, 2356 and 100049) that are missing
                // from the report table.
                GameItem gameItem_two_six = new GameItem();
                gameItem_two_six.iGameId = 5011;
                gameItem_two_six.sGameName = "Apex英雄";
                classTwo.vGameItems.Add(gameItem_two_six);

                #endregion

                #region 娱乐天地
                vGame classThree = new vGame();
                vGameData.Add(classThree);
                classThree.sClassName = "娱乐天地";

                GameItem gameItem_three_one = new GameItem();
                gameItem_three_one.iGameId = 1663;
                gameItem_three_one.sGameName = "星秀";
                classThree.vGameItems.Add(gameItem_three_one);

                GameItem gameItem_three_two = new GameItem();
                gameItem_three_two.iGameId = 2135;
                gameItem_three_two.sGameName = "一起看";
                classThree.vGameItems.Add(gameItem_three_two);

                GameItem gameItem_three_three = new GameItem();
                gameItem_three_three.iGameId = 2165;
                gameItem_three_three.sGameName = "户外";
                classThree.vGameItems.Add(gameItem_three_three);

                GameItem gameItem_three_four = new GameItem();
                gameItem_three_four.iGameId = 4079;
                gameItem_three_four.sGameName = "交友";
                // This is the only default item that sets iIsHot; every other item keeps the
                // GameItem default.
                gameItem_three_four.iIsHot = 1;
                classThree.vGameItems.Add(gameItem_three_four);

                GameItem gameItem_three_five = new GameItem();
                gameItem_three_five.iGameId = 2168;
                gameItem_three_five.sGameName = "颜值";
                classThree.vGameItems.Add(gameItem_three_five);

                // 2356 is not mapped in InitReportInfo, so clicks on it go unreported.
                GameItem gameItem_three_six = new GameItem();
                gameItem_three_six.iGameId = 2356;
                gameItem_three_six.sGameName = "体育";
                classThree.vGameItems.Add(gameItem_three_six);

                #endregion

                #region 手游休闲
                vGame classFour = new vGame();
                vGameData.Add(classFour);
                classFour.sClassName = "手游休闲";

                GameItem gameItem_four_one = new GameItem();
                gameItem_four_one.iGameId = 2336;
                gameItem_four_one.sGameName = "王者荣耀";
                classFour.vGameItems.Add(gameItem_four_one);

                GameItem gameItem_four_two = new GameItem();
                gameItem_four_two.iGameId = 3203;
                gameItem_four_two.sGameName = "和平精英";
                classFour.vGameItems.Add(gameItem_four_two);

                GameItem gameItem_four_three = new GameItem();
                gameItem_four_three.iGameId = 2928;
                gameItem_four_three.sGameName = "QQ飞车手游";
                classFour.vGameItems.Add(gameItem_four_three);

                GameItem gameItem_four_four = new GameItem();
                gameItem_four_four.iGameId = 2411;
                gameItem_four_four.sGameName = "球球大作战";
                classFour.vGameItems.Add(gameItem_four_four);

                GameItem gameItem_four_five = new GameItem();
                gameItem_four_five.iGameId = 2413;
                gameItem_four_five.sGameName = "CF手游";
                classFour.vGameItems.Add(gameItem_four_five);

                // 100049 is the last default id without a report key.
                GameItem gameItem_four_six = new GameItem();
                gameItem_four_six.iGameId = 100049;
                gameItem_four_six.sGameName = "狼人杀手游";
                classFour.vGameItems.Add(gameItem_four_six);

                #endregion

                // Returns 4 groups of 6 items. These sClassName values equal the keys that
                // NavViewModel.Init adds to _vReportClassAllTagString, which is what lets clicks
                // on whole groups be reported.
                return vGameData;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Maps 20 of the 24 default ids to report keys, and GameItemCommand posts the mapped key
        /// as a ClickEvent. For example, id 2135 posts
        /// Audience/LeftColumn/Entertainment/WatchTogether. A duplicate key in the initializer
        /// would make Dictionary.Add throw, and the catch would turn that into a null return.
        /// </summary>
        internal static Dictionary<int, string> InitReportInfo()
        {
            try
            {
                // The lookup is by iGameId alone, so an item from the server-supplied
                // configuration is reported only if its id matches one of these keys.
                return new Dictionary<int, string>
                {{1, "Audience/LeftColumn/OnlineGame/LOL"}, {4, "Audience/LeftColumn/OnlineGame/CF"},
                {2, "Audience/LeftColumn/OnlineGame/DNF"},
                {6, "Audience/LeftColumn/OnlineGame/DOTA"}, {393, "Audience/LeftColumn/OnlineGame/Hearthstone"},
                {2793, "Audience/LeftColumn/StandaloneHotgame/BattleGrounds"}, {100032, "Audience/LeftColumn/StandaloneHotgame/Hostgame"},
                {1732, "Audience/LeftColumn/StandaloneHotgame/MyWorld"}, {1997, "Audience/LeftColumn/StandaloneHotgame/Ark"},
                {411, "Audience/LeftColumn/StandaloneHotgame/Classic"}, {1663, "Audience/LeftColumn/Entertainment/Celebrity"}, 
                {2135, "Audience/LeftColumn/Entertainment/WatchTogether"},{ 2165, "Audience/LeftColumn/Entertainment/Outdoor"},
                {   4079, "Audience/LeftColumn/Entertainment/MakeFriends" }, { 2168, "Audience/LeftColumn/Entertainment/Pretty" },
                { 2336, "Audience/LeftColumn/MobileGame/StrikeOfKings" }, {3203, "Audience/LeftColumn/MobileGame/StimulusBattlefield"},
                { 2928, "Audience/LeftColumn/MobileGame/QQSpeed" }, {2411, "Audience/LeftColumn/MobileGame/BallGame"},
                {2413, "Audience/LeftColumn/MobileGame/CF"}
                };
            }
            catch
            {
            }
            return null;
        }
    }
}

/*
 * Supplies fixed data for a game-category menu. InitGameData builds four categories, each with an
 * icon resource path and six entries, and InitReportInfo maps each of the twenty concrete game ids
 * in that menu to a click-report key. The last entry of each category has id 0 and carries the
 * category's own name in sClassName, which sets it apart from per-game entries, whose sClassName
 * stays empty. The two tables are kept in step by hand, so an id added to the menu has no report
 * key until it is added here too. Both methods return null on any exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenterix.ViewFrame.NavView.ViewModel
{
    /// <summary>
    /// One menu entry. sClassName defaults to an empty string rather than null and is filled only
    /// on a category's id-0 catch-all entry. iIsHot is 1 for a single entry in the shown data and 0
    /// otherwise.
    /// </summary>
    public class GameItem
    {
        public int iGameId { get; set; }
        public string sGameName { get; set; }
        public string sClassName { get; set; } = "";
        public int iIsHot { get; set; }
    }
    /// <summary>
    /// A category with its id, background icon and ordered entries. vGameItems starts as an empty
    /// collection so items can be added at once. InitGameData never sets iClassId, so every
    /// category keeps 0.
    /// </summary>
    public class vGame
    {
        public int iClassId { get; set; }               //分类ID
        public string sIconUri { get; set; }                    //分区背景图URL
        public string sClassName { get; set; }                  //分类名称
        public ObservableCollection<GameItem> vGameItems { get; set; } = new ObservableCollection<GameItem>();
    }   

    class GameDefine
    {
        /// <summary>
        /// Each call builds new collections, so callers can change the result without affecting one
        /// another. Categories and entries appear in insertion order; the numbers in the local
        /// variable names do not follow that order.
        /// </summary>
        internal static ObservableCollection<vGame> InitGameData()
        {
            try
            {
                ObservableCollection<vGame> vGames = new ObservableCollection<vGame>();

                #region 网游竞技
                vGame game2 = new vGame();
                vGames.Add(game2);

                game2.sClassName = "网游竞技";
                // Uses the WPF relative pack URI form '/AssemblyName;Component/path', which names
                // a resource compiled into that assembly.
                game2.sIconUri = "/Zenterix.ViewFrame.NavView;Component/Resources/onlivegame.png";

                GameItem g2_2 = new GameItem { iGameId = 1, sGameName = "英雄联盟"};
                game2.vGameItems.Add(g2_2);

                GameItem g2_5 = new GameItem { iGameId = 4, sGameName = "穿越火线"};
                game2.vGameItems.Add(g2_5);

                GameItem g2_1 = new GameItem { iGameId = 2, sGameName = "DNF" };
                game2.vGameItems.Add(g2_1);

                GameItem g2_3 = new GameItem { iGameId = 6, sGameName = "魔兽DOTA"};
                game2.vGameItems.Add(g2_3);

                GameItem g2_4 = new GameItem { iGameId = 393, sGameName = "炉石传说" };
                game2.vGameItems.Add(g2_4);

                // Catch-all entry with id 0 and sClassName set to this category's name. Id 0 has
                // no key in InitReportInfo, so a report lookup for it finds nothing.
                GameItem g2_6 = new GameItem { iGameId = 0, sGameName = "全部", sClassName = "网游竞技" };
                game2.vGameItems.Add(g2_6);
                #endregion

                #region 单机热游
                vGame game3 = new vGame();
                vGames.Add(game3);

                game3.sClassName = "单机热游";
                game3.sIconUri = "/Zenterix.ViewFrame.NavView;Component/Resources/singlegame.png";

                GameItem g3_2 = new GameItem { iGameId = 2793, sGameName = "绝地求生" };
                game3.vGameItems.Add(g3_2);

                // Ids are neither ordered nor contiguous (100032 sits beside four-digit ids), so
                // they work only as keys and not as indexes.
                GameItem g3_3 = new GameItem { iGameId = 100032, sGameName = "主机游戏" };
                game3.vGameItems.Add(g3_3);

                GameItem g3_1 = new GameItem { iGameId = 1732, sGameName = "我的世界"};
                game3.vGameItems.Add(g3_1);

                GameItem g3_4 = new GameItem { iGameId = 1997, sGameName = "方舟"};
                game3.vGameItems.Add(g3_4);

                GameItem g3_5 = new GameItem { iGameId = 411, sGameName = "怀旧经典" };
                game3.vGameItems.Add(g3_5);

                GameItem g3_5_1 = new GameItem { iGameId = 0, sGameName = "全部", sClassName = "单机热游" };
                game3.vGameItems.Add(g3_5_1);
                #endregion

                #region 娱乐天地
                vGame game6 = new vGame();
                vGames.Add(game6);

                game6.sClassName = "娱乐天地";
                game6.sIconUri = "/Zenterix.ViewFrame.NavView;Component/Resources/entertainment.png";

                GameItem g6_2 = new GameItem { iGameId = 1663, sGameName = "星秀" };
                game6.vGameItems.Add(g6_2);

                GameItem g6_3 = new GameItem { iGameId = 2135, sGameName = "一起看" };
                game6.vGameItems.Add(g6_3);

                GameItem g6_1 = new GameItem { iGameId = 2165, sGameName = "户外"};
                game6.vGameItems.Add(g6_1);

                // The only entry flagged as hot in this data.
                GameItem g6_4 = new GameItem { iGameId = 4079, sGameName = "交友", iIsHot = 1 };
                game6.vGameItems.Add(g6_4);

                GameItem g6_5 = new GameItem { iGameId = 2168, sGameName = "颜值"};
                game6.vGameItems.Add(g6_5);

                GameItem g6_6 = new GameItem { iGameId = 0, sGameName = "全部", sClassName = "娱乐天地" };
                game6.vGameItems.Add(g6_6);
                #endregion

                #region 手游休闲
                vGame game7 = new vGame();
                vGames.Add(game7);

                game7.sClassName = "手游休闲";
                game7.sIconUri = "/Zenterix.ViewFrame.NavView;Component/Resources/mobilegame.png";

                GameItem g7_1 = new GameItem { iGameId = 2336, sGameName = "王者荣耀"};
                game7.vGameItems.Add(g7_1);

                GameItem g7_2 = new GameItem { iGameId = 3203, sGameName = "和平精英"};
                game7.vGameItems.Add(g7_2);

                GameItem g7_3 = new GameItem { iGameId = 2928, sGameName = "QQ飞车手游" };
                game7.vGameItems.Add(g7_3);

                GameItem g7_4 = new GameItem { iGameId = 2411, sGameName = "球球大作战"};
                game7.vGameItems.Add(g7_4);

                GameItem g7_5 = new GameItem { iGameId = 2413, sGameName = "CF手游" };
                game7.vGameItems.Add(g7_5);

                GameItem g7_6 = new GameItem { iGameId = 0, sGameName = "全部", sClassName = "手游休闲" };
                game7.vGameItems.Add(g7_6);
                #endregion

                return vGames;
            }
            catch(Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// A collection initializer calls Add for each pair, so a duplicate id would throw and the
        /// method would return null; the twenty keys here are distinct. Entries follow the same
        /// category order as InitGameData, five per category. Id 0 and any unlisted id are absent,
        /// so lookups must handle a missing key.
        /// </summary>
        internal static Dictionary<int, string> InitReportInfo()
        {
            try
            {
                Dictionary<int, string> _dic = new Dictionary<int, string>
                {
                    {1, "Audience/LeftColumn/OnlineGame/LOL"},
                    {4,"Audience/LeftColumn/OnlineGame/CF"},
                    {2,"Audience/LeftColumn/OnlineGame/DNF"},
                    {6,"Audience/LeftColumn/OnlineGame/DOTA"},
                    {393,"Audience/LeftColumn/OnlineGame/Hearthstone"},
                    {2793,"Audience/LeftColumn/StandaloneHotgame/BattleGrounds"},
                    {100032,"Audience/LeftColumn/StandaloneHotgame/Hostgame"},
                    {1732,"Audience/LeftColumn/StandaloneHotgame/MyWorld"},
                    {1997,"Audience/LeftColumn/StandaloneHotgame/Ark"},
                    {411,"Audience/LeftColumn/StandaloneHotgame/Classic"},
                    {1663,"Audience/LeftColumn/Entertainment/Celebrity"},
                    {2135,"Audience/LeftColumn/Entertainment/WatchTogether"},
                    {2165,"Audience/LeftColumn/Entertainment/Outdoor"},
                    {4079,"Audience/LeftColumn/Entertainment/MakeFriends"},
                    {2168,"Audience/LeftColumn/Entertainment/Pretty"},
                    {2336,"Audience/LeftColumn/MobileGame/StrikeOfKings"},
                    {3203,"Audience/LeftColumn/MobileGame/StimulusBattlefield"},
                    {2928,"Audience/LeftColumn/MobileGame/QQSpeed"},
                    {2411,"Audience/LeftColumn/MobileGame/BallGame"},
                    {2413,"Audience/LeftColumn/MobileGame/CF"},
                };
                return _dic;
            }
            catch
            { }
            return null;
        }
    }
}

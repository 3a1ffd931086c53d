/*
 * Builds the fixed content of the left sidebar: four categories of games with id and name items,
 * plus a map from game id to a slash-separated event reporting path. Both methods are static, take
 * no input and share no state, so each call returns new objects. The game id links them: an item's
 * iGameId is the key under which its reporting path is stored. Each method wraps its work in a try
 * with an empty catch and returns null if anything throws, so a caller must be ready for null.
 */
using Zenterix.NaviBar.LocalProtocal;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Zenterix.NaviBar.ViewModel
{
    /// <summary>
    /// Holds no fields; it only hosts the two factory methods.
    /// </summary>
    class GameDefine
    {
        /// <summary>
        /// 初始化左侧栏-游戏信息
        /// </summary>
        /// <returns></returns>
        internal static ObservableCollection<GameClass> InitGameData()
        {
            try
            {
                // The order of the Add calls sets the order of categories here and of items inside
                // each one: four categories of six items each.
                ObservableCollection<GameClass> vGameClass = new ObservableCollection<GameClass>();

                GameClass hot = new GameClass();
                // The category is added before its fields are set; the collection holds the same
                // reference, so the values set afterwards still show through it.
                vGameClass.Add(hot);
                hot.sClassName = "网游竞技";
                GameItem lol = new GameItem();
                lol.iGameId = 1;
                lol.sGameName = "英雄联盟";
                // vGameItems is never created here, so this relies on a new GameClass already
                // holding a list; if it were null, the NullReferenceException would be swallowed
                // and the method would return null.
                hot.vGameItems.Add(lol);
                GameItem cc = new GameItem();
                // Ids do not follow list position (1, 4, 2, 6 in this category); they are keys
                // that InitReportInfo matches.
                cc.iGameId = 4;
                cc.sGameName = "穿越火线";
                hot.vGameItems.Add(cc);
                GameItem dnf = new GameItem();
                dnf.iGameId = 2;
                dnf.sGameName = "DNF";
                hot.vGameItems.Add(dnf);
                GameItem dota = new GameItem();
                dota.iGameId = 6;
                dota.sGameName = "魔兽DOTA";
                hot.vGameItems.Add(dota);
                GameItem hs = new GameItem();
                hs.iGameId = 393;
                hs.sGameName = "炉石传说";
                hot.vGameItems.Add(hs);
                GameItem csgo = new GameItem();
                csgo.iGameId = 862;
                csgo.sGameName = "CS:GO";
                hot.vGameItems.Add(csgo);

                GameClass hotGame = new GameClass();
                vGameClass.Add(hotGame);
                hotGame.sClassName = "单机热游";
                GameItem pubg = new GameItem();
                pubg.iGameId = 2793;
                pubg.sGameName = "绝地求生";
                hotGame.vGameItems.Add(pubg);
                GameItem console = new GameItem();
                console.iGameId = 100032;
                console.sGameName = "主机游戏";
                hotGame.vGameItems.Add(console);
                GameItem mw = new GameItem();
                mw.iGameId = 1732;
                mw.sGameName = "我的世界";
                hotGame.vGameItems.Add(mw);
                GameItem ark = new GameItem();
                ark.iGameId = 1997;
                ark.sGameName = "方舟";
                hotGame.vGameItems.Add(ark);
                GameItem nostalgia = new GameItem();
                nostalgia.iGameId = 411;
                nostalgia.sGameName = "怀旧经典";
                hotGame.vGameItems.Add(nostalgia);
                GameItem apex = new GameItem();
                apex.iGameId = 5011;
                apex.sGameName = "Apex英雄";
                hotGame.vGameItems.Add(apex);

                GameClass main = new GameClass();
                vGameClass.Add(main);
                main.sClassName = "娱乐天地";
                GameItem yvj = new GameItem();
                yvj.iGameId = 1663;
                yvj.sGameName = "星秀";
                main.vGameItems.Add(yvj);
                GameItem yk = new GameItem();
                yk.iGameId = 2135;
                yk.sGameName = "一起看";
                main.vGameItems.Add(yk);
                GameItem ws = new GameItem();
                ws.iGameId = 2165;
                ws.sGameName = "户外";
                main.vGameItems.Add(ws);
                GameItem yb = new GameItem();
                yb.iGameId = 4079;
                yb.sGameName = "交友";
                // Only this item sets iIsHot in this method; every other item keeps the GameItem
                // default.
                yb.iIsHot = 1;
                main.vGameItems.Add(yb);
                GameItem yz = new GameItem();
                yz.iGameId = 2168;
                yz.sGameName = "颜值";
                main.vGameItems.Add(yz);
                GameItem yy = new GameItem();
                yy.iGameId = 2356;
                yy.sGameName = "体育";
                main.vGameItems.Add(yy);

                GameClass mobile = new GameClass();
                vGameClass.Add(mobile);
                // Only this last category sets bShowDivdingLine; the other three keep the
                // GameClass default.
                mobile.bShowDivdingLine = false;
                mobile.sClassName = "手游休闲";
                GameItem sz = new GameItem();
                sz.iGameId = 2336;
                sz.sGameName = "王者荣耀";
                mobile.vGameItems.Add(sz);
                GameItem cj = new GameItem();
                cj.iGameId = 3203;
                cj.sGameName = "和平精英";
                mobile.vGameItems.Add(cj);
                GameItem qqsd = new GameItem();
                qqsd.iGameId = 2928;
                qqsd.sGameName = "QQ飞车手游";
                mobile.vGameItems.Add(qqsd);
                GameItem qq = new GameItem();
                qq.iGameId = 2411;
                qq.sGameName = "球球大作战";
                mobile.vGameItems.Add(qq);
                GameItem sycf = new GameItem();
                sycf.iGameId = 2413;
                sycf.sGameName = "CF手游";
                mobile.vGameItems.Add(sycf);
                GameItem ylz = new GameItem();
                ylz.iGameId = 100049;
                ylz.sGameName = "狼人杀手游";
                mobile.vGameItems.Add(ylz);

                // A fresh collection is returned on every call, so changes a caller makes to it do
                // not affect later calls.
                return vGameClass;
            }
            catch
            {
            }
            // Reached only when an exception was thrown above.
            return null;
        }
        //填报事件埋点
        internal static Dictionary<int, string> InitReportInfo()
        {
            try
            {
                // Keys are game ids and values follow Audience/LeftColumn/<section>/<item>; for
                // example id 2793 maps to the StandaloneHotgame section. A duplicate key in this
                // initializer would throw ArgumentException, which the empty catch turns into a
                // null result.
                Dictionary<int, string> hotId = new Dictionary<int, string>
                {
                    {1,"Audience/LeftColumn/OnlineGame/LOL"},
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
                // Not every id built by InitGameData has a key here: 862, 5011, 2356 and 100049
                // have none, so an indexer lookup for them throws KeyNotFoundException, while
                // TryGetValue returns false.
                return hotId;
            }
            catch
            {
            }
            // Reached only when building the dictionary threw; the caller then gets null instead
            // of an empty map.
            return null;
        }
}
}

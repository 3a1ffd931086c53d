/*
 * Shared view model for the navigation bar's game categories. DoInit fills vClassItems from the
 * saved navigation config when that config holds at least one group, otherwise from GameDefine's
 * built-in data, and then requests a dynamic config. When the response carries an MD5 that differs
 * from the saved one, together with Base64 Jce data containing groups, the data is decoded, saved
 * with that MD5 and turned into a new vClassItems. The class also exposes the navigation mode, a
 * show flag and room data read from CenterInfo.
 */
using BelvaTra.UILibrary.Helper;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using BelvaTra.UILibrary.UI;
using System.Xml.Serialization;
using Zenterix.MsgBus;
using Zenterix.MsgBus.NetProxy;
using Zenterix.MsgBus.Model;
using Zenterix.NaviBar.LocalProtocal;
using System;
using Wup.Jce;

namespace Zenterix.NaviBar.ViewModel
{
    class NaviVM : ViewModelBase
    {
        public enum NavMode
        {
            Nav_Default = 0,
            Nav_Myself = 1,
        }

        ObservableCollection<GameClass> _vClassItems = new ObservableCollection<GameClass>();
        private NavMode _eNavMode;
        bool _bShowNavi = true;

        /// <summary>
        /// Created when the type initializes; VM returns this same instance on every read.
        /// </summary>
        static NaviVM _vm = new NaviVM();
        public static NaviVM VM
        {
            get { return _vm; }
        }
        /// <summary>
        /// Raises the change notification on every assignment, even when the mode is unchanged.
        /// </summary>
        public NavMode eNavMode
        {
            get { return _eNavMode; }
            set
            {
                _eNavMode = value;
                RaisePropertyChanged("eNavMode");
            }
        }

        public ObservableCollection<GameClass> vClassItems
        {
            get
            {
                return _vClassItems;
            }
            set
            {
                Set("vClassItems", ref _vClassItems, value);
            }
        }
        public LiveInfo RoomInfo
        {
            get
            {
                return CenterInfo.Instance.LiveInfo;
            }
        }

        public bool bShowNavi
        {
            get { return _bShowNavi; }
            set
            {
                _bShowNavi = value;
                RaisePropertyChanged("bShowNavi");
            }
        }
        /// <summary>
        /// The private setter discards its value, so reads always come from
        /// CenterInfo.Instance.LiveInfo and no change notification is raised here.
        /// </summary>
        public int CurGameId
        {
            get { return CenterInfo.Instance.LiveInfo.iCurGameId; }
            private set { }
        }

        internal void DoInit()
        {
            try
            {
                vClassItems = GameDefine.InitGameData();
                {
                    var setting = NavViewSetting.Instance;
                    // A missing config, a missing group list or an empty group list all fall back
                    // to the built-in data.
                    if (setting.NavViewGameCfg != null
                        && setting.NavViewGameCfg.vGroupList != null
                        && setting.NavViewGameCfg.vGroupList.Count > 0)
                    {
                        vClassItems = GenerateGameListFromGameGroupList(setting.NavViewGameCfg.vGroupList);
                    }
                    else
                    {
                        vClassItems = GameDefine.InitGameData();
                    }
                }
                // Sent only after a local list is in place; its callback may replace that list
                // later.
                FetchDynamicConfig();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes one GameClass per group, copying the group's games in order, and hides the
        /// dividing line on the last class only. Example: three groups give three classes, and only
        /// the third has bShowDivdingLine false. A group whose vGameList is null throws, and the
        /// catch returns the classes added so far without the divider step.
        /// </summary>
        private ObservableCollection<GameClass> GenerateGameListFromGameGroupList(List<GameGroup> vGroup)
        {
            var vGameList = new ObservableCollection<GameClass>();
            try
            {
                foreach (var item in vGroup)
                {
                    var gameClass = new GameClass();
                    gameClass.sClassName = item.sName;
                    int index = 0;
                    foreach (var game in item.vGameList)
                    {
                        gameClass.vGameItems.Add(game);
                        index++;
                    }

                    vGameList.Add(gameClass);
                }

                if (vGameList.Count > 0)
                {
                    vGameList[vGameList.Count - 1].bShowDivdingLine = false;
                }
            }
            catch
            {

            }
            return vGameList;
        }
        private void FetchDynamicConfig()
        {
            try
            {
                var req = new ReqDynamicConfig();
                req.condition = new Dictionary<string, string>();
                req.condition.Add("PCNavCfg", "1");
                req.callBack += OnFetchDynamicConfigAction;

                NetProxy.GetDynamicConfig(req);
            }
            catch
            {
            }
        }
        private void OnFetchDynamicConfigAction(Dictionary<string, string> configs)
        {
            try
            {
                if (configs == null || configs.Count <= 0)
                {
                    return;
                }
                if (configs.ContainsKey("PCNavCfgDataMd5"))
                {
                    var setting = NavViewSetting.Instance;
                    var sMd5 = configs["PCNavCfgDataMd5"];
                    // An equal MD5 means the saved config is current, so decoding is skipped.
                    // Example: saved "A" and received "A" does nothing; received "B" with
                    // PCNavCfgData present goes on to decode.
                    if (setting.sNavGameListCfgDataMd5 != sMd5
                        && configs.ContainsKey("PCNavCfgData"))
                    {
                        // Invalid Base64 throws a FormatException, which is swallowed, leaving the
                        // saved config, MD5 and list unchanged.
                        var vBytes = Convert.FromBase64String(configs["PCNavCfgData"]);
                        var cfg = new NavViewCfg();
                        JceInputStream dataStream = new JceInputStream(vBytes);
                        cfg.ReadFrom(dataStream);
                        // A decoded config without groups is neither saved nor shown, and the old
                        // MD5 stays, so a later response with the same MD5 is decoded again.
                        if (cfg.vGroupList != null
                            && cfg.vGroupList.Count > 0) {
                            setting.NavViewGameCfg = cfg;
                            setting.sNavGameListCfgDataMd5 = sMd5;
                            setting.Save();
                            var vGameList = GenerateGameListFromGameGroupList(cfg.vGroupList);
                            vClassItems = vGameList;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Plain pair of a name and a numeric game type, with no change notification.
    /// </summary>
    public class GameTypeItem
    {
        public string sGameTypeName { get; set; }
        public int iGameType { get; set; }
    }


}

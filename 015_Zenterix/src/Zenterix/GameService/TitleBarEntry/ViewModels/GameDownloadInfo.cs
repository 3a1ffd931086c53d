using BelvaTra.Plugin.Interface;
using BelvaTra.IM;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.MVVM;
using BelvaTra.Report;
using Zenterix.GameService.TitleBarEntry.Helpers;
using Zenterix.GameService.TitleBarEntry.Views;
using Zenterix.GameService.GameService;
using Zenterix.GameService.GameService.ViewModels;
using Zenterix.GameService.GameService.Models;
using BelvaTra.Tools.FileOperate;
using System.Windows;
using WareHouseMsg;
using BelvaTra.Script;
using System.CodeDom.Compiler;
using BelvaTra.Json;
using huyau3dpluginCustomProtocol;
using BelvaTra.IM.Database;
using ScriptLuaAPI.bean;
using Wup.Jce;

namespace Zenterix.GameService.TitleBarEntry.ViewModels
{
    /// <summary>
    /// A game to download, with a flag for whether it should install automatically.
    /// </summary>
    class GameDownloadInfo
    {
        public GameModelBase game;
        public bool bAutoInstall;
    }
}

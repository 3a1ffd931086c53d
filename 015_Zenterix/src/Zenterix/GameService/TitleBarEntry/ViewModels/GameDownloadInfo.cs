/*
 * Holds a game model together with a bAutoInstall flag as one plain data object; it has just these
 * two public fields and no behavior.
 */
using BelvaTra.Plugin.Interface;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.Report;
using Zenterix.GameService.TitleBarEntry.Helpers;
using Zenterix.GameService.TitleBarEntry.Views;
using Zenterix.GameService.GameService;
using Zenterix.GameService.GameService.Models;
using System.Windows;
using System.CodeDom.Compiler;
using Wup.Jce;

namespace Zenterix.GameService.TitleBarEntry.ViewModels
{
    class GameDownloadInfo
    {
        public GameModelBase game;
        public bool bAutoInstall;
    }
}

/*
 * List item control that shows a recommended game card and hosts a download button supplied by a
 * game center plugin. On first load it binds to its MixGameRankInfo, registers OnUpdateAppInfo as
 * the model's actUpdateBtnAppInfo, and builds the button if the card is shown. The first build
 * loads the plugin and asks it to create the element in gdAppBtn. Later updates send that element
 * and a fresh GameBusinessMsgInfo through SetBusData. Clicks are reported with a name read back
 * from the plugin.
 */
using GameRecommend;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using Zenterix.ChatView.Module.GameHall.Model;
using ShareGameCenterMsg;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.GameHall.UI
{
    /// <summary>
    /// RecommendEmuAppItem.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendEmuAppItem : UserControl
    {
		private MixGameRankInfo vm = null;
		/// <summary>
		/// Shared by all instances and created by the first constructor call with font size 12,
		/// height 32 and width 60; every message carries this same object.
		/// </summary>
		static GameButtonInfo btnStyle;
		FrameworkElement btnDownloadApp;
		private IModulePlugin _gameCenterPlugin;
		/// <summary>
		/// Set before the plugin load and never cleared, so after the first attempt this control
		/// never starts another build.
		/// </summary>
		private bool bHasLoadButton = false;
		private object objLock = new object();

	    public RecommendEmuAppItem()
        {
            InitializeComponent();
			if (btnStyle == null)
			{
				btnStyle = new GameButtonInfo();
				btnStyle.BtnFontSize = 12;
				btnStyle.BtnHeight = 32;
				btnStyle.BtnWidth = 60;
			}
			// Loaded can fire again when the control re-enters the visual tree, so the handler
			// acts only on the first binding.
			Loaded += RecommendEmuAppItem_Loaded;
        }

	    private void RecommendEmuAppItem_Loaded(object sender, RoutedEventArgs e)
	    {
		    try
		    {
			    // Once bound, later Loaded events change nothing, even if DataContext has changed
			    // in the meantime.
			    if (vm != null)
				    return;
			    if (DataContext is MixGameRankInfo)
			    {
			    	vm = DataContext as MixGameRankInfo;
			    	vm.actUpdateBtnAppInfo = new Action(OnUpdateAppInfo);
				    // A hidden card builds nothing here; the registered callback builds the button
				    // once it is invoked while bShow is true.
				    if (vm.bShow)
				    {
					    OnUpdateAppInfo();
				    }
			    }
		    }
		    catch (Exception ex)
		    {
			    LogHelper.LogError(ex.Message);
		    }
	    }

	    private void OnUpdateAppInfo()
	    {
		    try
		    {
			    if (vm.bShow == false)
				    return;
			    if (btnDownloadApp == null)
			    {
				    LoadDownloadAppBtn();
			    }
			    else
			    {
				    UpdateDownloadBtnAppInfo();
			    }
		    }
		    catch (Exception ex)
		    {
			    LogHelper.LogError(ex.Message);
		    }
	    }

	    private void UpdateDownloadBtnAppInfo()
	    {
		    try
		    {
			    if (btnDownloadApp == null)
				    return;
			    lock (_gameCenterPlugin)
			    {
				    if (_gameCenterPlugin == null)
					    return;
			    }

			    // Rebuilt on every update so that the plugin receives the model's current game
			    // data.
			    GameBusinessMsgInfo msgInfo = GetGameinfoMsg();
			    if (msgInfo == null)
				    return;
			    // The existing element goes under "GameButton", and the message goes under its
			    // full type name.
			    var dic = new Dictionary<string, object>();
			    dic.Add("GameButton", btnDownloadApp);
			    dic.Add(msgInfo.GetType().ToString(), msgInfo);
			    _gameCenterPlugin.SetBusData(dic);
		    }
		    catch (Exception ex)
		    {
			    LogHelper.LogError(ex.Message);
		    }
		}

	    private void LoadDownloadAppBtn()
	    {
		    if(bHasLoadButton)
			    return;
		    // Creation is queued to the UI thread, and the flag is checked again inside because
		    // several calls can queue before the first one runs.
		    BelvaTra.UI.Helper.InvokeOnUIAsync((async () =>
		    {
			    try
			    {
				    if(bHasLoadButton)
					    return;
				    bHasLoadButton = true;
				    // The plugin load runs as a task on TaskService.Current and is awaited before
				    // the element is requested.
				    if (_gameCenterPlugin == null)
					    await Task.Factory.StartNew(this.LoadGamePlugin, CancellationToken.None,
						    TaskCreationOptions.None, TaskService.Current);

				    GameBusinessMsgInfo msgInfo = GetGameinfoMsg();
				    if (msgInfo == null)
					    return;
				    var dic = new Dictionary<string, object>();
					dic.Add("LoadGameButtonView", msgInfo);
				    // The plugin receives gdAppBtn's Children, or null when gdAppBtn is null,
				    // together with the message under "LoadGameButtonView".
				    btnDownloadApp =
					    _gameCenterPlugin.CreateElement(gdAppBtn?.Children, dic);
				    // Preview events tunnel, so this handler sees the press before the button's
				    // own handlers. Elements that are not UserControls get no click report.
				    if (btnDownloadApp != null && btnDownloadApp is UserControl)
				    	(btnDownloadApp as UserControl).PreviewMouseLeftButtonDown += Btn_PreviewMouseLeftButtonDown;
				}
			    catch (Exception ex)
			    {
				    LogHelper.LogError(ex.Message);
			    }
		    }));
		}

	    private void Btn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
	    {
		    try
		    {
			    // The report name is requested through this dictionary. "BtnReportName" is read
			    // back after SetBusData returns, and an empty name is reported when that key is
			    // absent.
			    var dic = new Dictionary<string, object>();
			    dic.Add("GetBtnReportName", btnDownloadApp);
			    _gameCenterPlugin.SetBusData(dic);
			    string btnReportName = "";
				if(dic.ContainsKey("BtnReportName"))
					btnReportName = dic["BtnReportName"].ToString();

			    var lst = new List<Tuple<string, string>>
			    {
				    new Tuple<string, string>("scene", "1"),
				    new Tuple<string, string>("button_name", btnReportName),
				    new Tuple<string, string>("source", ((int) vm.eSourceType).ToString())
			    };
			    // Mini games report their mini game id, name and type 5 with no url; other games
			    // report the app's id, name, type and jump URL.
			    if (vm.bIsMiniGame)
			    {
				    lst.Add(new Tuple<string, string>("gameid", vm.miniGameInfo.tRetMiniProgram.miniGameId));
				    lst.Add(new Tuple<string, string>("gamename", vm.miniGameInfo.sName));
				    lst.Add(new Tuple<string, string>("gametype", "5"));
			    }
			    else
			    {
				    lst.Add(new Tuple<string, string>("gameid", vm.appInfo.gameId.ToString()));
				    lst.Add(new Tuple<string, string>("gamename", vm.appInfo.gameName));
				    lst.Add(new Tuple<string, string>("gametype", vm.appInfo.gameType.ToString()));
				    lst.Add(new Tuple<string, string>("url", vm.appInfo.jumpUrl));
			    }

			    WelriTo.ReportEventWithPropParam("click/live_gamecenter_card", "", lst, "直播间", "游戏厅");
		    }
		    catch (Exception ex)
		    {
			    LogHelper.LogError(ex.Message);
		    }
	    }

	    private void LoadGamePlugin()
	    {
		    try
		    {
			    lock (objLock)
			    {
				    if (_gameCenterPlugin != null)
					    return;
				    // Loaded by DLL file name through PluginService. An exception is logged and
				    // leaves the field null.
				    _gameCenterPlugin = PluginService.Instance.LoadPlugin("Zenterix.GameCenterRoom.dll");
			    }
		    }
		    catch (Exception e)
		    {
			    LogHelper.LogError(e.Message);
		    }
	    }

	    /// <summary>
	    /// Any exception is logged and yields null, and both callers then return without sending
	    /// anything.
	    /// </summary>
	    private GameBusinessMsgInfo GetGameinfoMsg()
	    {
		    try
		    {
			    GameBusinessMsgInfo msgInfo = new GameBusinessMsgInfo();
			    msgInfo.InfoSource = GameSource.GameSource_LiveRoomGameHall;
			    if (vm.bIsMiniGame)
			    {
				    var mg = vm.miniGameInfo;
				    var info = new MiniGameInfo();
				    info.Id = mg.tRetMiniProgram.id;
				    info.MiniGameId = mg.tRetMiniProgram.miniGameId;
				    info.LandingUrl = mg.tRetMiniProgram.landingUrl;
				    info.SdkConf = mg.tRetMiniProgram.sdkConf;
				    info.Extra = mg.tRetMiniProgram.extra;
				    // Any iIsAd above zero marks the entry as an ad.
				    info.IsAd = mg.iIsAd > 0;
				    info.TraceId = mg.tRetMiniProgram.traceid;
				    info.TemplateId = mg.tRetMiniProgram.templateId;
				    info.ElementId = mg.tRetMiniProgram.element.elementId;
					info.MpContext = vm.mpContext;
				    info.Index = vm.iIndexPos.ToString();
					msgInfo.MiniGameAdInfo = info;
				    var mm = new GameManageModel();
				    mm.GameType = 5;
				    mm.GameName = mg.sName;
				    mm.GameIcon = mg.sIcon;
				    mm.GameId = mg.tRetMiniProgram.miniGameId;
				    msgInfo.AppGameInfo = mm;
			    }
			    else
			    {
				    var gd = vm.appInfo;
				    var mm = new GameManageModel();
					mm.GameType = gd.gameType;
					mm.GameId = gd.gameId.ToString();
					mm.PackageName = gd.adrPackageName;
					mm.GameName = gd.gameName;
					mm.GameIcon = gd.logo;
					mm.ApkInfo = gd.apkInfo;
					mm.LandingUrl = gd.jumpUrl;
					mm.PostStatus = gd.postStatus;
					// Only isReserve equal to 1 counts as reserved.
					mm.IsReserved = gd.isReserve == 1;
					// The anchor uid comes from the hall's current lCurPid.
					mm.AnchorUid = GameHallVM.Instance.lCurPid.ToString();
					msgInfo.AppGameInfo = mm;
			    }
			    
			    msgInfo.ButtonInfo = btnStyle;
			    msgInfo.BtnStyle = GBtnStyle.GBtnStyle_BorderTs;
			    return msgInfo;
		    }
		    catch (Exception ex)
		    {
			    LogHelper.LogError(ex.Message);
		    }
		    return null;
	    }
	}
}

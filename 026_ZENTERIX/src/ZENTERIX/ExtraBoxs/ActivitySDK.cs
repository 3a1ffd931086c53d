/*
 * Serves as the entry point of the ExtraBoxs plugin. The host-facing PluginImpl sets up the skin
 * and shared data when it is built. CreateElement returns one of three views, chosen by a key in
 * the configuration dictionary. SetBusData passes incoming configuration dictionaries on to the
 * module's view-model singletons. MsgBusImpl lists the message type names the module subscribes
 * to. LogHelper writes under a single module tag. SkinHelper holds a shared dark-skin flag that
 * UpdateSkin writes and other code can read.
 */
using System.Text.Json;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using VelreNex.GameStation;
using Zenterix.ExtraBoxs.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;
using Zenterix.ExtraBoxs.Module.JiaoYouOrder.ViewModel;
using Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel;
using Zenterix.ExtraBoxs.Module.RevenueBar;
using Zenterix.ExtraBoxs.UI;
using SharedLiveRoomPopupMsg;
using System;
using ZENTERIX;
using Zenterix.ExtraBoxs.Module.Welfare;
using BelvaTra.Scheduler;
using Zenterix.ExtraBoxs.Module.AnchorRecommend;

namespace Zenterix.ExtraBoxs
{
    /// <summary>
    /// ExtraBoxs插件入口
    /// </summary>
    public partial class ExtraBoxsEntry : UserControl
    {
        /// <summary>
        /// InitializeComponent loads this partial class's markup. ActivityBtnsMgr, which the
        /// size-change handler re-initializes, is not declared in the C# shown here, so it exists
        /// only after that call.
        /// </summary>
        public ExtraBoxsEntry()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// UI响应变化统一在此实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtraBoxsEntry_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //UI已经重绘完成
            this.ActivityBtnsMgr.InitCtrl();
        }
    }

    /// <summary>
    /// 处理日志的类
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// 带有颜色的log接口，使用警告颜色 eg: LogHelper.LogInfo(string.Format("{0} {1} {2}", "LiveView", "Init", "hello"));
        /// </summary>
        /// <param name="slog">log内容，请按照【模块名 方法名 参数】 eg: LogHelper.LogInfo("LiveView Init hello");</param>
        public static void LogInfo(string slog)
        {
            // Any exception thrown by LogUtils is swallowed, so a logging failure never reaches
            // the caller. LogInfo and LogError both pass 2 as the third argument.
            try
            {
                LogUtils.Log("Zenterix.ExtraBoxs", slog, 2);
            }
            catch { }
        }

        /// <summary>
        /// Works the same way as LogInfo, but goes through LogUtils.Error under the same
        /// "Zenterix.ExtraBoxs" tag, and also discards its own exceptions.
        /// </summary>
        public static void LogError(string slog)
        {
            try
            {
                LogUtils.Error("Zenterix.ExtraBoxs", slog, 2);
            }
            catch {}
        }
    }

    /// <summary>
    /// InvokeBusRecv is a callback slot taking a message name, a byte payload, the bus, a flag and
    /// a dictionary. Nothing in this class assigns or invokes it.
    /// </summary>
    internal class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        /// <summary>
        /// 返回订阅哪些绑定的消息
        /// </summary>
        /// <returns></returns>
        public List<string> AllRegisters()
        {
            // Builds a new list on every call, holding 23 names. Type.ToString yields the
            // namespace-qualified name, so typeof(VelreNex.GameStation.GameStateChanged)
            // contributes "VelreNex.GameStation.GameStateChanged".
            return new List<string>() 
            {
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
                typeof(BeginPropList).ToString(),
                typeof(VelreNex.WelriVo.UpdateSubscribeState).ToString(),
                typeof(ShowExtraBoxNotice).ToString(),
                typeof(ExtraDiyButtonsUpdate).ToString(),
                typeof(OpenExtraDiyButton).ToString(),
                typeof(AppletButtonUpdate).ToString(),
                typeof(AppletButtonHotState).ToString(),
                typeof(VelreNex.WelriVo.UserLevel).ToString(),
                typeof(VelreNex.SolvoVo.EnterWatch).ToString(),
                typeof(VelreNex.Applet.AppletRecvLocalMessage).ToString(),
                typeof(VelreNex.Applet.GetNextVedioReq).ToString(),
                typeof(AWatchMode).ToString(),
                typeof(VelreNex.WelriVo.AnchorLivingState).ToString(),
                typeof(VelreNex.HYShader.GrayFilterNotice).ToString(),
                typeof(VelreNex.WelriVo.AppServerCfg).ToString(),
                typeof(PriviZa.Rsp.AdvertiseSmallWindmillMsg).ToString(),
                typeof(VelreNex.WelriVo.ShowTVPanel).ToString(),
                typeof(SharedLiveRoomPopupMsg.PopupShow).ToString(),
                typeof(SharedLiveRoomPopupMsg.PopupHide).ToString(),
                typeof(SharedLiveRoomPopupMsg.PopupRsp).ToString(),
                typeof(CloseRecharge).ToString(),
                typeof(VelreNex.GameStation.GameStateChanged).ToString(),
            };
        }
    }

    /// <summary>
    /// 插件实现类
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Assigned only after CommonDataModel.Init returns. If the constructor throws before that
        /// point, Instance stays null.
        /// </summary>
        public static PluginImpl Instance;
        /// <summary>
        /// Both theme dictionaries are loaded lazily on first use of their skin type, and the
        /// cached object is reused after that.
        /// </summary>
        private ResourceDictionary DictThemeLight;
        private ResourceDictionary DictThemeDark;
        public PluginImpl()
        {
            try
            {
                // The skin work is handed to Helper.InvokeOnUIAsync inside its own try/catch. A
                // failure there is logged from within the delegate instead of reaching the outer
                // catch.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        UpdateSkin(FXService.Instance.iSkinType);
                        // Applies the current skin type first. Each later OnEventSkin event then
                        // re-runs UpdateSkin with the new type carried by the event.
                        FXService.Instance.OnEventSkin += (s, e) => { UpdateSkin(e); };
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });
                CommonDataModel.Instance.Init();
                Instance = this;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Type 0 selects the dark theme and type 1 the light theme. Any other value changes
        /// neither SkinHelper.bDarkSkin nor the merged dictionaries. For example, the first call
        /// with 0 loads DarkStyle.xaml from this assembly, sets the flag to true and merges the
        /// dictionary into the application resources.
        /// </summary>
        private void UpdateSkin(int iType)
        {
            try
            {
                if (iType == 0)
                {
                    if (DictThemeDark == null)
                    {
                        Uri uri = new Uri("/Zenterix.ExtraBoxs;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        // The "as" cast yields null when the loaded XAML root is not a
                        // ResourceDictionary.
                        DictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = true;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (DictThemeLight == null)
                    {
                        Uri uri = new Uri("/Zenterix.ExtraBoxs;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeLight = Application.LoadComponent(uri) as ResourceDictionary;
                    }

                    SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Returns null when cfg is null, when no known key is present, or when an exception is
        /// thrown before assignment. The keys are checked in a fixed order, so if several are
        /// present the first one wins. An element is still created and returned when parent is
        /// null; it is just not attached.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement uiElement = null;
            try
            {
                if (cfg != null)
                {
                    if (cfg.ContainsKey("LoadExtraBoxsEntry"))
                    {
                        var extraBoxView = new ExtraBoxsEntry();
                        uiElement = extraBoxView;
                        parent?.Add(extraBoxView);
                        // Runs after the entry view is created and added to parent. If it throws,
                        // the view is still returned, because uiElement was already assigned.
                        ExtraBtnsMgrModel.Instance.LoadActivityCtrls();
                    }
                    else if (cfg.ContainsKey("LoadGameReleaseView"))
                    {
                        var grid = new AnchorRecommendedGrid();
                        // When AnchorRecommendVm.Instance is null, the grid is still returned and
                        // attached, but it is not initialized.
                        AnchorRecommendVm.Instance?.InitAnchorRecommendedGrid(grid);
                        uiElement = grid;
                        parent?.Add(grid);
                    }
                    else if (cfg.ContainsKey("LoadRightRevenueBar"))
                    {
                        var rightRevenueBar = new RightRevenueBar();
                        uiElement = rightRevenueBar;
                        parent?.Add(rightRevenueBar);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return uiElement;
        }

        public override string GetModuleName()
        {
            // Returns the same string that LogHelper uses as its log tag.
            return "Zenterix.ExtraBoxs";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            // cfg must not be null: there is no guard and no try here. A dictionary carrying
            // "AnchorLivingEvent" goes only to DIYActivityModel.
            if (cfg.ContainsKey("AnchorLivingEvent"))
            {
                DIYActivityModel.Instance.SetBusData(cfg);
                return;
            }

            // Every other dictionary goes to the receivers in this fixed order. An exception from
            // one receiver stops the ones after it.
            ExtraBtnsMgrModel.Instance.SetBusData(cfg);
            GambleViewModel.Instance.SetBusData(cfg);
            TVViewModel.Instance().SetBusData(cfg);
            JiaoYouOrderViewModel.Instance.SetBusData(cfg);
            DIYActivityModel.Instance.SetBusData(cfg);
            AnchorRecommendVm.Instance?.SetBusData(cfg);
        }

        
    }

    public class SkinHelper
    {
        /// <summary>
        /// Starts as true, so the module reads as dark-skinned until UpdateSkin applies type 1.
        /// </summary>
        public static bool bDarkSkin { get; set; } = true;
    }
}

/*
 * Plugin entry for the anchor page. Constructing it applies the current skin and follows later
 * skin changes. CreateElement returns a new AnchorEntry right away and finishes start-up on a
 * worker thread, while SetBusData forwards data to the shared view model. SkinHelper.bDarkSkin
 * records which theme was last applied.
 */
#pragma warning disable IDE1006
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using Zenterix.AnchorPage.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using BelvaTra;
using System.Windows.Controls;
using LocalAnchorTaf;
using AnchorTaf = LocalAnchorTaf;
using System.IO.Pipes;
using BelvaTra.Login;
using Wup;
using System.Collections.Concurrent;

namespace Zenterix.AnchorPage
{
    public class SkinHelper
    {
        /// <summary>
        /// Starts true and is reset by UpdateSkin; NativeWndHost reads it to pick its background
        /// brush colour.
        /// </summary>
        public static bool bDarkSkin { get; set; } = true;

	    public SkinHelper()
	    {
	    }
    }

    public class PluginImpl : IModulePlugin
    {
        private ResourceDictionary DictThemeLight = null;
        private ResourceDictionary DictThemeDark = null;

        public PluginImpl()
        {
            try
            {
                UpdateSkin(FXService.Instance.iSkinType);
                FXService.Instance.OnEventSkin += (object s, int e) =>
                {
                    UpdateSkin(e);
                };
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void UpdateSkin(int iType)
        {
            try
            {
                // Type 0 selects the dark theme and 1 the light one; any other value changes
                // nothing. Each dictionary is loaded once and cached, then merged into the
                // application resources so later lookups find its styles.
                if (iType == 0)
                {
                    if (null == DictThemeDark)
                    {
                        DictThemeDark = Application.LoadComponent(new Uri("/Zenterix.AnchorPage;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    SkinHelper.bDarkSkin = true;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (null == DictThemeLight)
                    {
                        DictThemeLight = Application.LoadComponent(new Uri("/Zenterix.AnchorPage;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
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

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement pElement = null;

            try
            {
                AnchorEntry pEntry = new AnchorEntry();
                pElement = pEntry as FrameworkElement;

                if(null != parent)
                {
                    // The element is attached synchronously, so the caller gets a live view before
                    // the delayed start-up below runs.
                    parent.Add(pEntry);
                }

                _ = Task.Run(async () => {
                    // Start-up waits 200 ms before reading arguments and logging in. Exceptions in
                    // this task, such as a malformed base64 string, fault the discarded task
                    // instead of reaching the catch below.
                    await Task.Delay(200);
                    AnchorTaf.StartArgs pStart = null;
                    if (cfg != null)
                    {
                        if (cfg.ContainsKey("args"))
                        {
                            if (cfg["args"] is string sArgs)
                            {
                                // cfg["args"] must be a base64 string whose bytes
                                // WupHelper.ByteToResp decodes into StartArgs; a missing key or a
                                // non-string value leaves pStart null.
                                pStart = WupHelper.ByteToResp<AnchorTaf.StartArgs>(Convert.FromBase64String(sArgs));
                            }
                        }
                    }

                    string sAppID = "<APP_ID>";
                    string sSecret = "<APP_SECRET>";
                    // Login is initialised in every case, but the once-token login runs only when
                    // start arguments were supplied.
                    LoginService.InitLogin(sAppID, sSecret, false, (bRet) => {
                        if (pStart != null)
                            LoginService.Instance.LoginByOnceToken((ulong)pStart.lUid, pStart.sOnceToken, sAppID);
                    });

                    // 过滤空管道名
                    if (string.IsNullOrWhiteSpace(pStart?.sGameCenterPipeName))
                    {
                        // pStart?. makes a missing StartArgs count as an empty name, so this
                        // branch also covers the case with no arguments.
                        LogHelper.LogError($"args?.sGameCenterPipeName is null or white space.");
                        return;
                    }
                    var sPileName = pStart.sGameCenterPipeName;
                    AnchorPageVM.Instance.sGameMsgPipeName = sPileName;                    
                });
            }
            catch
            {

            }

            // Null only if constructing AnchorEntry threw; failures in the background task never
            // affect the return value.
            return pElement;
        }

        public override string GetModuleName()
        {
            return "Zenterix.AnchorPage";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                AnchorPageVM.Instance.SetBusData(cfg);
            }
            catch
            {

            }
        }
    }
}

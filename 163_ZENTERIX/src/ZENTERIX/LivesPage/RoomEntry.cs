/*
 * Connects the live page to the host plugin system. MsgBusImpl subscribes to RefreshPage and
 * SecDownloadRsp messages and forwards them to the LivesVM singleton. PluginImpl is the module
 * entry: it applies theme resources, builds the EntryLayout root element and passes host
 * configuration to LivesVM.SetData. Skin changes from FXService are followed through a handler
 * hooked in the constructor, and each change sets SkinHelper.bDarkSkin.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using VelreNex.SolvoVo;
using System.Windows;
using VelreNex.NORRORIA.SecPack;
using Wup;
using Zenterix.LivesPage.ViewModel;
using BelvaTra;
using BelvaTra.Plugin.Interface;

namespace Zenterix.LivesPage
{
    public class MsgBusImpl : IMsgBus
    {
        /// <summary>
        /// BusRecv matches messages by full type name, so the names listed here must match the
        /// comparisons made there.
        /// </summary>
        public override List<string> AllRegisters()
        {
            var list = new List<string>();
            list.Add(typeof(RefreshPage).ToString());
            list.Add(typeof(SecDownloadRsp).ToString());
            return list;
        }

        public override void BusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
        {
            try
            {
                //更新首页数据
                if (jce.GetType().ToString() == typeof(RefreshPage).ToString())
                {
                    // A refresh is ignored while the page is hidden; nothing queues it for later.
                    if (LivesVM.Instance.m_bUIVisible)
                    {
                        LivesVM.Instance.RefreshCmd?.Execute(null);
                        LivesVM.Instance.LivesReportEventWithPropParam();
                    }
                }
                else if (jce.GetType().ToString() == typeof(SecDownloadRsp).ToString())
                {
                    // The resource id goes to whatever callback LivesVM currently holds. If none
                    // is set, the response is dropped.
                    var struJceResp = jce.JceToResp<SecDownloadRsp>();
                    LivesVM.Instance.downloadCallback?.Invoke(struJceResp.sResId);
                }
            }
            catch
            {

            }
        }
    }

    public class PluginImpl : BelvaTra.Plugin.Interface.IModulePlugin

    {
        /// <summary>
        /// Assigned in the constructor, so it refers to the most recently constructed plugin.
        /// </summary>
        public static PluginImpl Instance;
        private ResourceDictionary DictThemeLight;
        private ResourceDictionary DictThemeDark;
        public PluginImpl()
        {
            try
            {
                Instance = this;
                // The current skin is applied once here; the handler below covers later changes.
                UpdateSkin(BelvaTra.FXService.Instance.iSkinType);
                BelvaTra.FXService.Instance.OnEventSkin += (s, e) =>
                {
                    try
                    {
                        UpdateSkin(e);
                    }
                    catch
                    {

                    }
                };
            }
            catch
            {

            }

        }

        private void UpdateSkin(int iType)
        {
            try
            {
                // 0 selects the dark theme and 1 the light theme. Any other value changes nothing
                // and leaves bDarkSkin as it was.
                if (iType == 0)
                {
                    // Each theme dictionary is loaded once and then cached in its field.
                    if (DictThemeDark == null)
                    {
                        Uri uri = new Uri("/Zenterix.LivesPage;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeDark = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    SkinHelper.bDarkSkin = true;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (DictThemeLight == null)
                    {
                        Uri uri = new Uri("/Zenterix.LivesPage;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute);
                        DictThemeLight = Application.LoadComponent(uri) as ResourceDictionary;
                    }
                    SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch
            {

            }
        }

        public override FrameworkElement CreateElement(System.Windows.Controls.UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement frm = null;
            try
            {
                // A new EntryLayout is built on every call and added to parent when one is given.
                // Null is returned only if construction throws.
                var sub = new EntryLayout();
                frm = sub;
                parent?.Add(sub);
            }
            catch
            {

            }
            return frm;
        }

        public override string GetModuleName()
        {
            return "Zenterix.LivesPage";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // Host configuration is passed straight through, and errors inside SetData are
                // swallowed.
                LivesVM.Instance.SetData(cfg);
            }
            catch
            {

            }
        }
    }
}

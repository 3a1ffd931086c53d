using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using BelvaTra;
using DaldeVio.TitleBar.Setting.ViewModel;
using DaldeVio.ToolUnity;
using DaldeVio.ViewModel;
using DaldeVio.Web2;
using ELCrossMsg;
using Wup;
using Wup.Jce;

namespace DaldeVio;

/// <summary>
/// The members this older shell calls on the main client's (096) classes, which no longer have
/// them; each does its work through what those classes now offer.
/// </summary>
internal static class ShellMembers
{
    private static Action<object, RoutedEventArgs> _showAnchorAction;

    extension(MainVM vm)
    {
        public MainWindow mainWnd => vm.HyClientMainWindow;

        public void ShowMainWindow(ActiveWindowFrom from) => vm.ShowMainWindow();

        public void MinimizeMainWindow()
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                if (vm.HyClientMainWindow != null)
                    vm.HyClientMainWindow.WindowState = WindowState.Minimized;
            });
        }

        public void GoBack() => Web2Helper.Instance.NotifyRouterBack();
    }

    extension(MainWindow wnd)
    {
        public void DoShowWindow(ActiveWindowFrom from) => wnd.DoShowWindow();
    }

    extension(MainConfigSetting setting)
    {
        public int iSkinStyleV2 => setting.iSkinStyle;
    }

    extension(SettingViewModel vm)
    {
        // The notice plug-in gets IsAnchor with the notify switches.
        public void RefreshAnchorStates() => vm.RefreshRecvbNotifySetting();
    }

    extension(Web2Helper web2)
    {
        /// <summary>
        /// Set by the title bar: the web page's broadcast button starts through the same handler.
        /// </summary>
        public Action<object, RoutedEventArgs> ShowAcnhorAction
        {
            get => _showAnchorAction;
            set => _showAnchorAction = value;
        }

        public void NotifyZenterixAction(string action) => web2.NotifyMsgToWeb2("@zenterixAction", action);

        public void LaunchGameTelmeTo(string action, string source)
        {
            web2.NotifyMsgToWeb2("@launchGame", JsonSerializer.Serialize(new { sAction = action, sSource = source }));
        }

        /// <summary>
        /// The ad message of the bus, read as the struct its uri names, goes to the web page as JSON.
        /// </summary>
        public void SendAdvertisJson(string uri, List<byte> jce)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(uri)).FirstOrDefault(t => t != null && typeof(JceStruct).IsAssignableFrom(t));
            if (type == null)
            {
                LogHelper.LogError("SendAdvertisJson unknown uri: " + uri);
                return;
            }
            var msg = (JceStruct)Activator.CreateInstance(type);
            if (!WupHelper.ReadJceStruct(msg, jce)) return;
            web2.SendAdvertise(new JsonValueRsp { sKey = type.Name, sValue = JsonSerializer.Serialize(msg, type) });
        }

        public void SetAdAwardTask(string uri, List<byte> data)
        {
            var info = WupHelper.ByteToResp<PriviZa.WXGame.ADAwardRspInfo>(data);
            if (info != null)
                web2.NotifyMsgToWeb2("@adAwardTask", JsonSerializer.Serialize(info));
        }

        /// <summary>
        /// A zero size leaves the web window's size as it is; show 1 asks it to show.
        /// </summary>
        public void NoticeWndPos(int w, int h, int iShow)
        {
            if (w > 0 && h > 0)
                web2.NoticeWndPos(w, h);
            web2.NoticeShowWnd(iShow == 1);
        }
    }
}

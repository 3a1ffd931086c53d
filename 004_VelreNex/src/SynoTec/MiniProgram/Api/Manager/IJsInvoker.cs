/*
 * Contract an API invoker uses to reach its host: running a named script function with variable
 * arguments, sizing the panel, and opening popups, energy bean windows and ads.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using MidExtComm;
using MidExtQuery;
using SynoTec.MiniProgram.Api.Model;

namespace SynoTec.MiniProgram.Api.Manager
{
    internal interface IJsInvoker
    {
        object InvokeScript(string functionName, params object[] args);

        void ShowH5MiniAppPopup(H5PopupPara args);
        bool AppletIsLiveRoomRelated();

        void SetPanelDimensions(double width, double height, bool centenWindow);

        void ShowEnergyBeanWebWindow(EnergyBeanH5WindowParam param);

        void ShowAd(String url, Action<int,String> cb);
    }
}

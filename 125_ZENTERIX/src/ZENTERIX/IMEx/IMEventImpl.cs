/*
 * Handles events raised by the messaging module: it copies the unread count into the shared view
 * model and turns an in-app link into an OpenInnerApplet message posted on the bus. The link's
 * query must carry an extuuid key, matched in any letter case. Each extUuid keeps the guid
 * generated for it for the life of this object, so reopening the same applet reuses its innerGuid.
 * Failures are logged, and every attempt logs its result.
 */
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using ZENROLIX.Wrapper.Interface;
using Zenterix.IMEx.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using VelreNex.Applet;
using Wup.Jce;
using System.Web;

namespace Zenterix.IMEx
{
    class IMEventImpl : IIMEvent
    {
        /// <summary>
        /// Maps each extUuid to the innerGuid first generated for it; entries are added but never
        /// removed.
        /// </summary>
        Dictionary<string, string> dictInnerGuid = new();

        public void OnMsgCountUpdated(int msgCount)
        {
            try
            {
                IMVM.Instance.iNewMsgTotal = msgCount;
            }
            catch (Exception)
            {

            }
        }

        public void OnTelmeToOpenInnerApplet(string sUrl)
        {
            var bOpenApplet = false;
            try
            {
                Uri u = new Uri(sUrl);
                var objColl = HttpUtility.ParseQueryString(u.Query);
                // A link with no query string returns here without posting, and the finally block
                // still logs a false result.
                if (objColl == null || objColl.Count <= 0)
                {
                    return;
                }

                string extUuid = "";
                foreach (var s in objColl.AllKeys)
                {
                    if (s.ToLower() == "extuuid")
                    {
                        extUuid = objColl[s];
                        break;
                    }
                }
                if (string.IsNullOrEmpty(extUuid))
                {
                    return;
                }

                string arguments = "";
                var index = sUrl.IndexOf("?");
                if (index >= 0 && index < sUrl.Length - 1)
                {
                    arguments = sUrl.Substring(index + 1);
                }

                OpenInnerApplet req = new OpenInnerApplet();
                if (dictInnerGuid.ContainsKey(extUuid))
                {
                    req.innerGuid = dictInnerGuid[extUuid];
                }
                else
                {
                    req.innerGuid = Guid.NewGuid().ToString("N");
                    dictInnerGuid.Add(extUuid, req.innerGuid);
                }

                req.extUuid = extUuid;
                req.arguments = arguments;
                req.activatedParam = StringTools.HttpParam2JsonString(arguments);


                // The owner is the top window's handle when there is one, otherwise zero.
                req.ownerWindow = IntPtr.Zero;
                var wnd = BelvaTra.FXService.Instance.GetTopWnd();
                if (wnd != null)
                {
                    WindowInteropHelper wih = new WindowInteropHelper(wnd);
                    req.ownerWindow = wih.Handle;
                }
                //不是直播间相关和救援中心相关的小程序
                req.bLiveRoomRelated = false;
                MsgService.PostMsg(req);
                bOpenApplet = true;
            }
            catch (Exception ex) {
                string sLog = $"open inner applet error, url:{sUrl}, msg:{ex.Message}";
                BelvaTra.Log.LogUtils.Error("Zenterix.IMEx", sLog);
            } finally
            {
                string sLog = $"open inner applet, result:{bOpenApplet}, url:{sUrl}";
                BelvaTra.Log.LogUtils.Log("Zenterix.IMEx", sLog);
            }
        }
    }
}

/*
 * Turns an EntryAnchorJiaoYou message from the UI dispatcher into a view switch and a follow-up
 * message. On entry the shared WatchView is placed into Root. In both the entry and the exit case
 * an InvokeAnchorToJiaoYou carrying the same fields is posted. Bad input is logged and dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou;
using Zenterix.MsgBus.UPLiving;
using Zenterix.MsgBus.UPWork;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// 预留给 交友主播端切入
    /// </summary>
    public partial class JiaoYouAnchorLayout : UserControl
    {
        public JiaoYouAnchorLayout()
        {
            InitializeComponent();
            // The handler is keyed by the message type's full name string, so it matches only
            // messages posted under that exact key.
            UIDispatcher.Instance.RegisterAsync(typeof(EntryAnchorJiaoYou).ToString(), EntryAction);
        }

        private void EntryAction(Object obj)
        {
            try
            {
                EntryAnchorJiaoYou objEntry = obj as EntryAnchorJiaoYou;
                if (objEntry == null)
                {
                    Logging.Impl.Error("EntryAnchorJiaoYou 参数为空 null.",null);  
                    return;
                }

                WatchView viewJiaoYou = WatchView.Instance;
                if (viewJiaoYou == null)
                {
                    Logging.Impl.Error("EntryAnchorJiaoYou View instance is null.", null);
                    return;
                }
                if (objEntry.bEnter)
                {
                    // The view is switched only on entry; on exit Root keeps its content, but the
                    // message below is still posted.
                    ViewMgr.GoInstanceView(this.Root, viewJiaoYou);
                }

                // Forces layout so the newly placed view is measured before the follow-up message
                // is handled.
                this.UpdateLayout();
                InvokeAnchorToJiaoYou objInvokeJY = new  InvokeAnchorToJiaoYou();
                {
                    objInvokeJY.bEnter = objEntry.bEnter;
                    // A null externObj casts to null, but any other type than Dictionary<string,
                    // object> throws here and ends up in the logged exception.
                    objInvokeJY.externObj = (Dictionary<string, object>)objEntry.externObj;
                    objInvokeJY.objLivingInfo = objEntry.objLivingInfo;
                }
                UIDispatcher.Instance.PostMessage(objInvokeJY);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"异常:{ex.ToString()}", null);
            }
        }
    }
}

/*
 * Creates the shared guru list view, brings up the order view-models once, and tears several of
 * them down on the UI thread when the order window is hidden.
 */
using System;
using BelvaTra.Log;
using Zenterix.OrderModule.View;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule
{
    public partial class OrderImpl
    {
        /// <summary>
        /// Single cached view; every call to CreateGuruListView returns this same object.
        /// </summary>
        static Zenterix.OrderModule.View.GuruListView guruListView;
        public static Zenterix.OrderModule.View.GuruListView CreateGuruListView()
        {
            if (guruListView == null)
            {
                guruListView = new Zenterix.OrderModule.View.GuruListView();
            }

            InitGurnOrderVm();
            return guruListView;
        }

        static bool bInit = false;
        /// <summary>
        /// bInit is set before the init calls, so if any of them throws, the message is logged and
        /// the remaining inits are not retried; UnShowOrderWindow does not reset the flag.
        /// </summary>
        public static void InitGurnOrderVm()
        {
            try
            {
                if (!bInit)
                {
                    bInit = true;

                    GuruInfosManagerVM.Instance.Init();
                    GuruListVM.Instance.init();
                    AccompanyOrderVM.Instance.init();
                    GuruDetailVM.Instance.init();
                    GuruOrderBubbleManagerVM.Instance.init();
                }
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public static void UnShowOrderWindow()
        {
            // The teardown is queued asynchronously on the UI thread, so it has not run yet when
            // this method returns.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                GuruOrderRefundVM.Instance.uninit();
                AccompanyOrder.Instance()?.CloseWindow();
                GuruInfosManagerVM.Instance?.UnInit();
                GuruDetailVM.Instance.unint();
            });
        }
    }
}

/*
 * Static entry points for the companion order UI. CreateGuruListView hosts one shared list view in
 * a given grid and then runs the one-time setup of the order view models. GetGuruListData forwards
 * a query to the list view model. UnShowOrderWindow tears part of that setup down on the UI
 * thread.
 */
using System.Windows.Controls;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.JiaoYou.OrderModule
{
    public class OrderImpl
    {
        private static GuruListView guruListView = null;
        static bool bInit = false;
        static object obj = new object();
        public static void CreateGuruListView(Grid gr, ScrollViewer scrollViewer)
        {
            // The list view is created once and reused, so later calls only re-host it and hand it
            // the new scroll viewer.
            if (guruListView == null)
            {
                guruListView = new GuruListView();
            }
            ViewMgr.GoInstanceView(gr, guruListView);
            if (guruListView != null)
            {
                guruListView.SetParentScrollView(scrollViewer);
            }
            initGurnOrderVm();
        }

        public static void GetGuruListData(int gameid, string tag)
        {
            GuruListVM.Instance.GetOrderOptionData(gameid, tag);
        }

        public static void initGurnOrderVm()
        {
            try
            {
                if (!bInit)
                {
                    // The flag is set before the init calls run. If one of them throws, the
                    // remaining ones are skipped, the exception is only logged, and later calls do
                    // not retry.
                    bInit = true;

                    GuruInfosManagerVM.Instance.init();
                    GuruListVM.Instance.init();

                    AccompanyOrderVM.Instance.init();
                    GuruDetailVM.Instance.init();
                    GuruOrderBubbleManagerVM.Instance.init();
                    Zenterix.Jiaoyou.ImOrder.ViewModel.ImOrderVm.Instance.init();
                    
                }
            }
            catch (System.Exception ex)
            {
                Logging.Impl.Exception(string.Format("异常:{0}", ex.ToString()));
            }
        }

        public static void UnShowOrderWindow()
        {
            // Queued to the UI thread without waiting for it to run. bInit stays true, so a later
            // initGurnOrderVm does not repeat the init calls.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                GuruOrderRefundVM.Instance.uninit();
                Guru.View.AccompanyOrder.Instance()?.CloseWindow();
                GuruInfosManagerVM.Instance?.uninit();
                GuruDetailVM.Instance.unint();
            });
        }
    }
}

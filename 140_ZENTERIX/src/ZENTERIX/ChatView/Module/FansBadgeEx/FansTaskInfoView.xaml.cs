/*
 * Code-behind for the fans task panel. It binds to the shared FansBadgeVMEx singleton and also
 * gives the singleton a reference to itself through FansTaskInfoViewCtrl. The jump button routes
 * by the view model's sPCJump value, and each task button sends the gift its task item describes.
 * After a successful payment the task info is queried again so the shown progress updates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BelvaTra;
using Zenterix.ChatView.Model;
using Zenterix.ChatView.ViewModel;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;
using BelvaTra.Tools;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// FansTaskInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class FansTaskInfoView : UserControl
    {
        FansBadgeVMEx vm;
        public FansTaskInfoView()
        {
            InitializeComponent();
            vm = FansBadgeVMEx.Instance;
            this.DataContext = vm;
            // The view model is a singleton, so each newly constructed view replaces the previous
            // one in this property.
            vm.FansTaskInfoViewCtrl = this;
        }

        private void SkipBtn_Clicked(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }

                // Two fixed keywords open in-app pages, and any other value is passed to OpenUrl
                // as an address.
                if(vm.sPCJump == "OPEN_FANS")//open super fans page
                {
                    vm.OpenSuperFansCmd();
                }
                else if (vm.sPCJump == "OPEN_GUARD")//open guard buy page
                {
                    vm.OpenGuardCmd();
                }
                else//open url
                {
                    vm.OpenUrl(vm.sPCJump, true);
                }
            }
            catch { }
        }

        private void FansSpecialTask_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                if(btn == null)
                {
                    return;
                }

                // Comparing full type names accepts only a Tag whose runtime type is exactly
                // FansBadgeTaskItem and not a subclass. A null Tag throws here, and the catch
                // swallows the click.
                if(btn.Tag.GetType().ToString() == typeof(Zenterix.ChatView.Model.FansBadgeTaskItem).ToString())
                {
                    var item = btn.Tag as Zenterix.ChatView.Model.FansBadgeTaskItem;
                    if (item == null)
                    {
                        return;
                    }

                    // Gift id, count and price come from the task item, while the recipient pid
                    // and room come from the view model. The outcome is reported back through
                    // OnSendGiftFinsih.
                    ElteVio.SendGiftHelper.ReqSendGift(
                        new ElteVio.SendModel() 
                        { 
                            lPid = FansBadgeVMEx.Instance.m_lCurPid, 
                            iItemId = item.iPropId, 
                            iItemCount = item.iPropNums, 
                            itemGoldBean = item.iPropItemPrice, 
                            lRoomId = FansBadgeVMEx.Instance.lRoomId, 
                            bIsJiaoyou = false,
                            actCallBack = OnSendGiftFinsih,
                            sSourceType = "giftbar"
                    });

                    LogHelper.LogInfo($"fans send gift id:{item.iPropId}, count:{item.iPropNums}, price");
                }
            }
            catch { }
        }

        void OnSendGiftFinsih(ElteVio.SendGiftRsp rsp)
        {
            try
            {
                LogHelper.LogInfo($"fans send gift finish ret code:{rsp.iRetCode}, pay code:{rsp.iPayRespCode}");
                // Only the pay response code decides whether to refresh, and iRetCode is just
                // logged. On success, QueryFansGroupTaskInfo is scheduled through DelayTaskHelp
                // with a delay argument of 1000 instead of being called at once.
                if(rsp.iPayRespCode == 0)
                {
                    DelayTaskHelp.Instance.AddTask(1000, (object data) => 
                    {
                        try
                        {
                            FansBadgeVMEx.Instance.QueryFansGroupTaskInfo();
                        }
                        catch { }
                    }, null);
                }
            }
            catch { }
        }
    }
}

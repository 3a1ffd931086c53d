/*
 * Code-behind for one treasure box entry. The receive button reads the BoxItem stored in the
 * control's Tag and sends it to WelfareVm according to its box type, logging any exception instead
 * of rethrowing it.
 */
using System.Windows;
using System.Windows.Controls;
using CalroLia.Model;
using CalroLia.ViewModel;

namespace CalroLia.UI
{
    /// <summary>
    /// TreasureBoxItem.xaml 的交互逻辑
    /// </summary>
    public partial class TreasureBoxItem : UserControl
    {
        public TreasureBoxItem()
        {
            InitializeComponent();
        }

        private void ReceiveBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Tag is null or not a BoxItem, the click does nothing.
                if (Tag is BoxItem boxItem)
                {
                    // Types 0 and 105 claim the box directly, and type 102 starts the
                    // advertisement flow and sends a report. Any other type is ignored.
                    if (boxItem.BoxType == 0 || boxItem.BoxType == 105)
                    {
                        WelfareVm.Instance.AwardLiveBox(boxItem);
                    }
                    else if (boxItem.BoxType == 102)
                    {
                        WelfareVm.Instance.LoadAdvertiseCfg(boxItem.AdTaskId, 0, "click");
                        WelfareReport.BoxAwardReport(-1, "直播间", boxItem.TaskId, boxItem.BoxType);
                    }
                }
            }
            catch (System.Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}

/*
 * Shows or hides the world-banner layer according to the room's effect-filter setting, and checks
 * again whenever the watched room raises a filter change.
 */
using System.Windows;
using System.Windows.Controls;

using Zenterix.MsgBus;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.WatchRoom;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;
using System.Threading;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner
{
    public partial class MainLayout : UserControl
    {
        public MainLayout()
        {
            InitializeComponent();

			WatchRoomInfo info = CenterInfo.Instance.WatchRoomInfo;
			//备注：过滤设置变化
			info.ActEffectFilterChange += OnEffectFilterOptionChange;
			// Runs the check once at construction through SchedulerHelper.Current, so the layer
			// starts in step with the setting before any change event.
			Task.Factory.StartNew(() => { OnEffectFilterOptionChange(); }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);

        }

        private void OnEffectFilterOptionChange()
        {
            try
            {
                // Visibility is set through InvokeOnUIAsync, so the handler can be called from any
                // thread; the layer is collapsed while video effects are filtered.
                DispatcherHelper.InvokeOnUIAsync(()=>{
					Zenterix.MessageBus.CmdSetting.FilterOptionNotice filterSetting = CenterInfo.Instance.WatchRoomInfo.GetFilterSetting();
					if (filterSetting.FilterVideoEffect)
					{
						Visibility = Visibility.Collapsed;
					}
					else
					{
						Visibility = Visibility.Visible;
					}
				});
            }
            catch{}
        }
    }
}

extern alias roominteractive;
using Xunit;
using InteractiveVM = roominteractive::Zenterix.RoomInteractive.ViewModel.InteractiveVM;

namespace Zenterix.Tests
{
    public class RoomInteractiveTests
    {
        // The filter menu writes into the room's one filter object and raises the change; the chat
        // pane's gift-effect and entry flags follow it.
        [Fact]
        public void AFilterChangeReachesTheChatPanesFlags()
        {
            var vm = InteractiveVM.Instance;
            var room = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo;
            var setting = room.GetFilterSetting();
            bool bGiftEffect = setting.FilterGiftEffect;
            bool bEnter = setting.FilterEnter;
            try
            {
                setting.FilterGiftEffect = false;
                setting.FilterEnter = true;
                room.ActEffectFilterChange?.Invoke();
                Assert.False(vm.FilterGiftEffect);
                Assert.True(vm.FilterEnter);
                Assert.Same(setting, room.GetFilterSetting());
            }
            finally
            {
                setting.FilterGiftEffect = bGiftEffect;
                setting.FilterEnter = bEnter;
                room.ActEffectFilterChange?.Invoke();
            }
        }
    }
}

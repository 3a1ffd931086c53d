extern alias order;
extern alias roominteractive;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using Xunit;
using InteractiveVM = roominteractive::Zenterix.RoomInteractive.ViewModel.InteractiveVM;
using PetResPackage = order::VelreNex.WelriVo.PetResPackage;
using PropertyImpl = Zenterix.Converter.Interface.PropertyImpl;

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
                // The view model's first load runs on a thread of its own and may end after a change:
                // the change is raised again until that load has ended.
                for (int i = 0; i < 100 && (vm.FilterGiftEffect || !vm.FilterEnter); ++i)
                {
                    room.ActEffectFilterChange?.Invoke();
                    System.Threading.Thread.Sleep(20);
                }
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

        // The user card's DIY pet takes its resource package from the pets' map the bus brings.
        [Fact]
        public void ThePetMapFromTheBusGivesEachDiyPetItsPackage()
        {
            Assert.Equal("", PropertyImpl.GetPetResPackageMd5(31));
            MsgService.PostMsg(new PetResPackage { dictPetIdMd5Map = new Dictionary<long, string> { [31] = "md5-31" } }, MsgBusCrossMode.Local);

            Assert.Equal("md5-31", PropertyImpl.GetPetResPackageMd5(31));
            Assert.Equal("", PropertyImpl.GetPetResPackageMd5(32));
        }
    }
}

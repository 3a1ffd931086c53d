extern alias propertyview;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelvaTra.Dispatcher;
using Xunit;
using Zenterix.MsgBus.TPBusiness.JiaoYou;
using SendPropViewModel = propertyview::Zenterix.PropertyView.ViewModel.SendPropViewModel;

namespace Zenterix.Tests
{
    // The model generation's gift panel (097): in a multi-guest room it asks the room for the seated
    // guests and keeps the chosen recipient. Its windows and the send itself hold WPF types.
    public class PropertyViewTests
    {
        private static List<JiaoYouSendGiftUserInfo> roomGuests;
        private static readonly AutoResetEvent answered = new AutoResetEvent(false);

        static PropertyViewTests()
        {
            // The multi-guest room's side of the request.
            ThDispatcher.Current.Register(typeof(JiaoYouSendGiftUserListReq).ToString(), obj =>
            {
                ((JiaoYouSendGiftUserListReq)obj).act(new JiaoYouSendGiftUserListReqRsp { vUserList = roomGuests });
                answered.Set();
            });
        }

        private static void AskRoom(SendPropViewModel vm, params long[] guests)
        {
            roomGuests = guests.Length == 0 ? null : guests.Select(id => new JiaoYouSendGiftUserInfo { lUserId = id, sNick = "g" + id }).ToList();
            vm.UpdateJiaoYouModelData();
            Assert.True(answered.WaitOne(5000));
        }

        [Fact]
        public void TheGuestListIsAskedOfTheRoomAndItsFirstGuestChosen()
        {
            var vm = new SendPropViewModel();
            AskRoom(vm, 1001, 1002);

            Assert.Equal(new[] { 1001L, 1002L }, vm.vSendGiftUserList.Select(u => u.lUserId));
            Assert.Equal(1001, vm.selectedUser.lUserId);
        }

        [Fact]
        public void AGuestPickedByHandStaysChosenWhenTheListComesAgain()
        {
            var vm = new SendPropViewModel();
            AskRoom(vm, 1001, 1002);
            vm.AddSelectItem(vm.vSendGiftUserList[1]);

            AskRoom(vm, 1003, 1001, 1002);

            Assert.Equal(3, vm.vSendGiftUserList.Count);
            Assert.Equal(1002, vm.selectedUser.lUserId);
        }

        [Fact]
        public void AnAnswerWithoutAListKeepsTheGuestsShown()
        {
            var vm = new SendPropViewModel();
            AskRoom(vm, 1001);

            AskRoom(vm);

            Assert.Equal(1001, vm.vSendGiftUserList.Single().lUserId);
        }
    }
}

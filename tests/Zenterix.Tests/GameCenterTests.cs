extern alias gamecenter;
using System.Collections.Generic;
using Xunit;
using gamecenter::Zenterix.GameCenterProxy;

namespace Zenterix.Tests
{
    public class GameCenterTests
    {
        // Zenterix.GameCenter.dll is not beside the tests, as when 093 is missing from the client:
        // the home page, the watch page and the anchor card then hide the game entry and the emulator card.
        [Fact]
        public void ProxyAnswersEachSupportKeyFalseWithoutTheGameCenter()
        {
            var bus = new BusImpl();
            bus.SetGameCenterPlugin(null);
            var v1 = new Dictionary<string, object> { { "GetSupportGameCenterV1", null } };
            var v2 = new Dictionary<string, object> { { "GetSupportGameCenterV2", "1.8.0" } };
            var emulator = new Dictionary<string, object> { { "GetSupportEmulator", null } };
            var other = new Dictionary<string, object> { { "LoadGameCardView", null } };

            bus.AnswerBusData(v1);
            bus.AnswerBusData(v2);
            bus.AnswerBusData(emulator);
            bus.AnswerBusData(other);

            Assert.False((bool)v1["SupportGameCenterV1"]);
            Assert.False((bool)v2["SupportGameCenterV2"]);
            Assert.False((bool)emulator["GetSupportEmulator"]);
            Assert.Single(other);
        }
    }
}

extern alias elrilialegacy;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Xunit;
using LegacyKit = elrilialegacy::LibELRILIASharp.ELRILIASharp;
using BufferEventArgs = elrilialegacy::LibELRILIASharp.EventArgs.ExchangeThirdAuthLoginBufferEventArgs;

namespace Zenterix.Tests
{
    /// <summary>
    /// The older kit (136) alone reads the kit's exchange of a WeChat code for a login buffer, which
    /// the older agent (082) waits on; the kit itself is native, so its answer is handed in here.
    /// </summary>
    public class LoginAgentLegacyTests
    {
        private static BufferEventArgs KitAnswers(string json)
        {
            var kit = (LegacyKit)RuntimeHelpers.GetUninitializedObject(typeof(LegacyKit));
            BufferEventArgs got = null;
            kit.ExchangeThirdAuthLoginBufferEvent += (s, e) => got = e;
            typeof(LegacyKit).GetMethod("HandleExchangeThirdAuthLoginBufferEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(kit, new object[] { JsonDocument.Parse(json).RootElement });
            return got;
        }

        [Fact]
        public void ThirdAuthLoginBuffer_ReadsTheBufferOnSuccessAndReportsAMissingAnswer()
        {
            var ok = KitAnswers("{\"thirdAuthLoginBuffer\":{\"uiaction\":0,\"loginBuffer\":\"buf\",\"context\":\"wx\"}}");
            Assert.True(ok.Success);
            Assert.Equal("buf", ok.LoginBuffer);
            Assert.Equal("wx", ok.Context);

            var failed = KitAnswers("{\"thirdAuthLoginBuffer\":{\"uiaction\":1,\"errcode\":5,\"loginBuffer\":\"buf\"}}");
            Assert.False(failed.Success);
            Assert.Equal(5, failed.ErrorCode);

            Assert.Equal(-1001, KitAnswers("{}").ErrorCode);
        }
    }
}

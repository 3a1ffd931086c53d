extern alias wfmini;
using System.Collections.Generic;
using System.Threading;
using Xunit;
using ZENTERIX;
using wfmini::Zenterix.WatchFrame.MiniProgram.Api.ClientApi;
using wfmini::Zenterix.WatchFrame.MiniProgram.Api.Manager;
using wfmini::Zenterix.WatchFrame.MiniProgram.Api.Model;
using wfmini::Zenterix.WatchFrame.MiniProgram.Api.Receiver.Barrage;

namespace Zenterix.Tests
{
    // The mini-program host's page calls: a call's URL read, the client API that its funcName names
    // run, and the answer handed to the page's callback.
    public class WatchFrameMiniProgramTests
    {
        private class PageScript : IJsInvoker
        {
            public readonly List<string> Calls = new List<string>();
            public readonly ManualResetEventSlim Called = new ManualResetEventSlim();

            public object InvokeScript(string functionName, params object[] args)
            {
                lock (Calls)
                {
                    Calls.Add(functionName + ":" + args[0]);
                }
                Called.Set();
                return null;
            }
        }

        [Fact]
        public void PageCallIsReadFromItsUrl()
        {
            var api = new ApiProperty();
            Assert.True(api.LoadProperty("?telmeto=callpc&funcType=client&funcName=log&req=%7B%22msg%22%3A%22hi%22%7D&ui=&callbackName=cb1"));
            Assert.True(api.IsAction("CallPC"));
            Assert.Equal("client", api.FuncType);
            Assert.Equal("log", api.FuncName);
            Assert.Equal("{\"msg\":\"hi\"}", api.TafReq);
            Assert.Equal("cb1", api.CallbackName);

            // A call lacking one of the keys is no API call.
            Assert.False(new ApiProperty().LoadProperty("?telmeto=callpc&funcType=client&funcName=log"));
        }

        [Fact]
        public void ClientApiRunsTheMethodItsFuncNameNamesAndAnswersTheCallback()
        {
            var page = new PageScript();
            var api = new EnvironmentApi();
            api.Initialize(null);
            var call = new ApiProperty
            {
                FuncName = "getVersionType",
                CallbackName = "cb",
                JsInvoker = page,
                ExtMain = new ExtMain { extVersionDetail = new ExtVersion { extVersionType = 2 } }
            };

            Assert.True(api.OnExecute(call));
            var answer = Assert.Single(page.Calls);
            Assert.StartsWith("cb:", answer);
            Assert.Contains("\"res\":0", answer);
            Assert.Contains("\"data\":2", answer);
        }

        [Fact]
        public void UnknownFunctionIsAnsweredUnsupported()
        {
            var page = new PageScript();
            var api = new EnvironmentApi();
            api.Initialize(null);

            api.StartExecute(new ApiProperty { FuncName = "noSuchFunction", CallbackName = "cb", JsInvoker = page });

            Assert.True(page.Called.Wait(5000));
            Assert.Contains("\"res\":9005", page.Calls[0]);
        }

        [Fact]
        public void LogWithoutALogLineIsAnsweredInvalidParameters()
        {
            var page = new PageScript();
            var api = new LogApi();
            api.Initialize(null);

            Assert.True(api.OnExecute(new ApiProperty { FuncName = "log", CallbackName = "cb", JsInvoker = page, TafReq = "" }));
            Assert.Contains("\"res\":9009", Assert.Single(page.Calls));
        }

        [Fact]
        public void BarrageRuleWithANobleLevelPassesOnlyThatLevel()
        {
            var rule = new BarrageRule { nobleLevel = 3 };

            Assert.True(rule.IsRuleMatched(Notice(3)));
            Assert.False(rule.IsRuleMatched(Notice(2)));
        }

        private static MessageNotice Notice(int nobleLevel)
        {
            return new MessageNotice
            {
                tUserInfo = new SenderInfo { sNickName = "viewer", tNobleLevelInfo = new NobleLevelInfo { iNobleLevel = nobleLevel } },
                sContent = "hello"
            };
        }
    }
}

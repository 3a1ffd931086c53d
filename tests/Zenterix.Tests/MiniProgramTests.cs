extern alias miniprogram;
using System;
using System.Collections.Generic;
using miniprogram::Zenterix.MiniProgram.Api.Authorize;
using miniprogram::Zenterix.MiniProgram.Api.ClientApi;
using miniprogram::Zenterix.MiniProgram.Api.ClientApi.Parameters;
using miniprogram::Zenterix.MiniProgram.Api.Manager;
using miniprogram::Zenterix.MiniProgram.Api.Model;
using Xunit;

namespace Zenterix.Tests
{
    public class MiniProgramTests
    {
        private class ScriptRecorder : IJsInvoker
        {
            public readonly List<(string, string)> Calls = new List<(string, string)>();

            public object InvokeScript(string functionName, object[] args)
            {
                Calls.Add((functionName, (string)args[0]));
                return null;
            }
        }

        // A client API like PopupViewApi, whose popup calls build WPF controls.
        private class PopupIdApi : ClientBaseApi
        {
            public void hideSubView(ApiProperty apiProperty, PopupParam popupParam)
            {
                OnExecuteFinish(apiProperty, popupParam.popupId);
            }
        }

        private static (MiniProgramApiManager, ScriptRecorder) Host()
        {
            var manager = new MiniProgramApiManager();
            manager.AddApi("client", new PopupIdApi());
            return (manager, new ScriptRecorder());
        }

        private static string Call(MiniProgramApiManager manager, ScriptRecorder page, string funcType, string funcName, string req)
        {
            var uri = new Uri("https://www.zenterix.com/?telmeto=callpc&funcType=" + funcType + "&funcName=" + funcName
                              + "&req=" + Uri.EscapeDataString(req) + "&callbackName=cb");
            var apiProperty = new ApiProperty { JsInvoker = page };
            Assert.True(apiProperty.LoadProperty(uri.Query));
            Assert.True(apiProperty.IsAction("callpc"));
            Assert.True(manager.InvokeApi(apiProperty));
            Assert.Equal("cb", page.Calls[page.Calls.Count - 1].Item1);
            return page.Calls[page.Calls.Count - 1].Item2;
        }

        [Fact]
        public void PageCallRunsTheNamedMethodWithItsParameterAndAnswersTheCallback()
        {
            var (manager, page) = Host();
            var invoker = new MiniProgramApiInvoker(manager, null);
            Assert.True(invoker.IsApiCall(new Uri("https://www.zenterix.com/?telmeto=callpc")));
            Assert.False(invoker.IsApiCall(new Uri("http://www.zenterix.com/?telmeto=callpc")));
            Assert.False(invoker.IsApiCall(new Uri("https://www.zenterix.com/page?telmeto=callpc")));

            Assert.Equal("{\"res\":0,\"msg\":\"\",\"data\":\"7\"}", Call(manager, page, "client", "hideSubView", "{\"popupId\":\"7\"}"));
        }

        [Fact]
        public void UnknownMethodOrUnreadableParameterIsAnsweredWithItsErrorCode()
        {
            var (manager, page) = Host();
            Assert.StartsWith("{\"res\":9005,", Call(manager, page, "client", "showToast", "{}"));
            Assert.StartsWith("{\"res\":9013,", Call(manager, page, "client", "hideSubView", "{popupId"));
            // Only the API's own methods are callable.
            Assert.StartsWith("{\"res\":9005,", Call(manager, page, "client", "StartExecute", "{}"));

            var unknownType = new ApiProperty { JsInvoker = page };
            Assert.True(unknownType.LoadProperty("?telmeto=callpc&funcType=taf&funcName=hideSubView&callbackName=cb"));
            Assert.False(manager.InvokeApi(unknownType));
            Assert.False(new ApiProperty().LoadProperty("?telmeto=callpc&callbackName=cb"));
        }

        [Fact]
        public void LoggedOutUserIsNotAuthorizedAndNoRequestIsSent()
        {
            Assert.False(Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined);
            var statuses = new List<AuthStatus>();
            new UserAuthStatusCache().QueryUserAuthInfo("ext-uuid", (status, exception) => statuses.Add(status));
            Assert.Equal(new[] { AuthStatus.Unknown }, statuses);
        }
    }
}

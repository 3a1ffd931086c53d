extern alias loginagent;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BelvaTra;
using BelvaTra.Login;
using loginagent::BelvaTra.LoginAgent.Setting;
using LibELRILIASharp;
using LibELRILIASharp.EventArgs;
using Wup.Jce;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>
    /// The sign-in kit is native and its servers are outside: these tests play the kit's side at its
    /// boundary (the callbacks it calls) and check what the client makes of it.
    /// </summary>
    [Collection("BelvaTra state")]
    public class LoginTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>Hands the wrapper one JSON answer the way the kit does, through its send-to-app callback.</summary>
        private static LoginEventArgs KitAnswers(string json)
        {
            // The constructor binds the kit's exports, which are not here; the callback needs none.
            var kit = (ELRILIASharp)RuntimeHelpers.GetUninitializedObject(typeof(ELRILIASharp));
            LoginEventArgs got = null;
            kit.LoginEvent += (s, e) => got = e;
            IntPtr data = Marshal.StringToCoTaskMemUTF8(json);
            try
            {
                typeof(ELRILIASharp).GetMethod("SendToAppFunc", Private).Invoke(kit, new object[] { data, (nuint)json.Length });
            }
            finally
            {
                Marshal.FreeCoTaskMem(data);
            }
            return got;
        }

        [Fact]
        public void KitLoginAnswer_ReadsUidOnSuccessAndNoneOnFailure()
        {
            var ok = KitAnswers("{\"op_cmd\":1,\"login_res\":{\"uiaction\":0,\"uid\":1234,\"context\":\"account\"}}");
            Assert.True(ok.IsLogin);
            Assert.Equal(1234UL, ok.Uid);
            Assert.Equal("account", ok.LoginType);

            var failed = KitAnswers("{\"op_cmd\":1,\"login_res\":{\"uiaction\":1,\"uid\":1234,\"errcode\":7,\"description\":\"bad password\"}}");
            Assert.False(failed.IsLogin);
            Assert.Equal(0UL, failed.Uid);
            Assert.Equal(7, failed.ErrorCode);

            // No login_res: the answer is reported as a JSON error, not dropped.
            Assert.Equal(12, KitAnswers("{\"op_cmd\":1}").ErrorCode);
        }

        [Fact]
        public void AgentLoginNotice_SetsTheClientsLoginAndAnonymousOnlyItsOwnUid()
        {
            // The notice the agent (AgentLoginService.NoticeLoginStateChange) hands LoginService; the
            // agent itself can't be loaded here, its ILogin signatures naming WPF types.
            var notify = typeof(LoginService).GetMethod("OnAgentNotice", Private);
            var fx = FXService.Instance;
            LoginContext changed = null;
            Action<LoginContext> onChanged = c => changed = c;
            LoginService.Instance.LoginStateChanged += onChanged;
            try
            {
                notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = true, lUid = 4321, sLoginType = "account" }, false });
                Assert.True(fx.bLogined);
                Assert.Equal(4321, fx.lUid);
                Assert.Equal(4321, changed.lUid);

                changed = null;
                notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { lUid = 99 }, true });
                Assert.Equal(99, fx.lAnonymousUid);
                Assert.Equal(4321, fx.lUid);
                Assert.Null(changed);

                notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = false, lUid = 4321 }, false });
                Assert.False(fx.bLogined);
                Assert.Equal(0, fx.lUid);
            }
            finally
            {
                LoginService.Instance.LoginStateChanged -= onChanged;
            }
        }

        [Fact]
        public void LoginRecords_KeepEachAccountOnceLatestFirstAndReadBack()
        {
            var setting = new LoginSetting();
            setting.UpdateLoginRecord(1, "account", new LocalLoginRecord { UserAccount = "a", Password = "old" }, null);
            setting.UpdateLoginRecord(2, "account", new LocalLoginRecord { UserAccount = "b" }, null);
            bool done = false;
            setting.UpdateLoginRecord(1, "account", new LocalLoginRecord { UserAccount = "a", Password = "new" }, () => done = true);

            Assert.True(done);
            Assert.Equal(new[] { "a", "b" }, setting.Records.ConvertAll(r => r.UserAccount));
            Assert.Equal(1, setting.FindUserAccountIndex("b"));

            var os = new JceOutputStream();
            setting.WriteTo(os);
            var read = new LoginSetting();
            read.ReadFrom(new JceInputStream(os.toByteArray()));
            Assert.Equal("new", read.Records[0].Password);
            Assert.Equal(1, read.Records[0].lUid);

            read.RemoveRecord("a");
            Assert.Equal(-1, read.FindUserAccountIndex("a"));
        }
    }
}

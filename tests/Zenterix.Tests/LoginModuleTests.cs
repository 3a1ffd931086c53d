extern alias login;
using System;
using System.IO;
using BelvaTra.Login;
using Xunit;
using CallLoginSuccessArgs = login::Zenterix.Login.Procedure.EventHandler.EventArgs.CallLoginSuccessArgs;
using GetCodeVerifyScriptObject = login::Zenterix.Login.Procedure.Scripts.GetCodeVerifyScriptObject;
using LocalLoginRecord = login::Zenterix.Login.LocalStorage.LocalLoginRecord;
using LocalLoginSettings = login::Zenterix.Login.LocalStorage.LocalLoginSettings;
using LoginProxy = login::Zenterix.Login.LoginProxy;
using LoginProxyHandler = login::Zenterix.Login.Session.ResultHandler.LoginProxyHandler;
using RegisterAccountParameters = login::Zenterix.Login.Procedure.SessionCache.RegisterAccountParameters;
using SessionCache = login::Zenterix.Login.Session.SessionCache;

namespace Zenterix.Tests
{
    /// <summary>
    /// Zenterix.Login's session login (030): its saved logins, the register step's rules, the
    /// verification page's answer and the logout it answers for LoginService. Its windows are WPF.
    /// </summary>
    [Collection("BelvaTra state")]
    public class LoginModuleTests
    {
        private static void WithConfigDir(Action act)
        {
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string dir = Path.Combine(Path.GetTempPath(), "zenterix-loginmodule-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            var settings = LocalLoginSettings.Instance;
            settings.vItems.Clear();
            settings.AutoLoginUid = 0;
            settings.LoginType = "";
            try
            {
                act();
            }
            finally
            {
                settings.vItems.Clear();
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LoginRecords_AreSavedNewestFirstAndReadBackWithTheAutoLogin()
        {
            WithConfigDir(() =>
            {
                var settings = LocalLoginSettings.Instance;
                settings.SetAutoLogin(true);
                settings.UpdateLoginRecord(new LocalLoginRecord { UserAccount = "alice", Password = "pw1" });
                settings.UpdateLoginRecord(new LocalLoginRecord { UserAccount = "bob", Password = "" });
                // Logging in again moves the account to the top, once, with its new password.
                settings.UpdateLoginRecord(new LocalLoginRecord { UserAccount = "alice", Password = "pw2" });
                settings.UpdateLoginSettings(new CallLoginSuccessArgs { Uid = 4242, LoginType = "UP_Login" });
                Assert.True(settings.Save());

                settings.vItems.Clear();
                settings.AutoLoginUid = 0;
                settings.Load();
                Assert.Equal(new[] { "alice", "bob" }, new[] { settings.vItems[0].UserAccount, settings.vItems[1].UserAccount });
                Assert.Equal("pw2", settings.vItems[0].Password);
                Assert.Equal(4242UL, settings.AutoLoginUid);
                Assert.True(settings.CanAutoLogin());

                // Without auto login the stored uid is not used.
                settings.SetAutoLogin(false);
                Assert.False(settings.CanAutoLogin());
            });
        }

        [Fact]
        public void RegisterStep_TakesPasswordsOfLettersAndDigitsAndPrefixesForeignNumbers()
        {
            Assert.True(new RegisterAccountParameters { Password = "abc123" }.IsValidPassword);
            Assert.False(new RegisterAccountParameters { Password = "abcdef" }.IsValidPassword);
            Assert.False(new RegisterAccountParameters { Password = "123456" }.IsValidPassword);
            Assert.False(new RegisterAccountParameters { Password = "a1" }.IsValidPassword);
            Assert.False(new RegisterAccountParameters { Password = null }.IsValidPassword);

            Assert.Equal("08613800000000", new RegisterAccountParameters { CountryCode = "+086", MobileNumber = "13800000000" }.FullMobileNumber);
            Assert.Equal("0085261234567", new RegisterAccountParameters { CountryCode = "+852", MobileNumber = "61234567" }.FullMobileNumber);
        }

        [Fact]
        public void SessionCache_FindsTheLatestEntryOfAType()
        {
            var cache = new SessionCache();
            var first = new RegisterAccountParameters { MobileNumber = "13800000000" };
            var second = new RegisterAccountParameters { MobileNumber = "13900000000" };
            cache.AddCache(first);
            cache.AddCache("other");
            cache.AddCache(second);

            Assert.Same(second, cache.FindLastCache<RegisterAccountParameters>());
        }

        [Fact]
        public void VerifyPageAnswer_GivesItsAuthIdAndPageAndDropsAnAnswerWithoutOne()
        {
            var got = new System.Collections.Generic.List<(string, string)>();
            var script = new GetCodeVerifyScriptObject { EventNextAction = (authId, pageType) => got.Add((authId, pageType)) };

            script.HYUDBVerifySDKCallback("{\"eventType\":\"verify\",\"pageType\":\"sms\",\"param\":{\"returnCode\":0,\"data\":{\"authId\":\"auth-7\",\"verifySuccess\":true}}}");
            script.HYUDBVerifySDKCallback("{\"eventType\":\"verify\",\"pageType\":\"sms\",\"param\":{\"returnCode\":1,\"data\":{\"authId\":\"\"}}}");
            script.HYUDBVerifySDKCallback("not json");

            Assert.Equal(new[] { ("auth-7", "sms") }, got);
        }

        [Fact]
        public void Logout_ThroughTheSessionLogin_ReportsLoggedOutAndEndsTheAutoLogin()
        {
            WithConfigDir(() =>
            {
                var settings = LocalLoginSettings.Instance;
                settings.SetAutoLogin(true);
                settings.UpdateLoginSettings(new CallLoginSuccessArgs { Uid = 99, LoginType = "UP_Login" });
                settings.Save();

                LoginContext reported = null;
                Action<LoginContext> onChanged = c => reported = c;
                var service = LoginService.Instance;
                service.LoginStateChanged += onChanged;
                try
                {
                    new LoginProxyHandler(new LoginProxy());
                    service.LogOut();

                    Assert.NotNull(reported);
                    Assert.False(reported.bLogined);
                    Assert.False(settings.CanAutoLogin());
                    settings.Load();
                    Assert.Equal(0UL, settings.AutoLoginUid);
                    // With no SDK the session login has no token: none is answered.
                    Assert.Equal(0, service.GetOTP().Key);
                }
                finally
                {
                    service.LoginStateChanged -= onChanged;
                    service.ActLogout = null;
                    service.FuncGetOTP = null;
                    service.FuncGetWebtoken = null;
                    service.FuncWebtokenUri = null;
                    service.FuncGetBindMobileWebUrl = null;
                    service.FuncFindPwdWebUrl = null;
                    service.FuncGetELRILIASafeVerifyData = null;
                }
            });
        }
    }
}

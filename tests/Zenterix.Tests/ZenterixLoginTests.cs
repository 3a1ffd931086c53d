extern alias login;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using BelvaTra.Login;
using Wup.Jce;
using Xunit;
using Zenterix.MessageBus.CmdLogin;
using LocalLoginModule = login::Zenterix.Login.LocalProtocol.LocalLoginModule;
using LocalLoginRecord = login::Zenterix.Login.LocalProtocol.LocalLoginRecord;
using LoginServer = login::Zenterix.Login.LoginServer;

namespace Zenterix.Tests
{
    /// <summary>
    /// Zenterix.Login (030): the login state the agent reports reaching the module's views, and the
    /// remembered accounts of its login window. Its views and view models are WPF and not reached.
    /// </summary>
    [Collection("BelvaTra state")]
    public class ZenterixLoginTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void AgentLoginNotice_ReachesTheModuleAsLoginNotice()
        {
            // The private constructor joins LoginService; Instance() would also build the WPF view model.
            var server = (LoginServer)Activator.CreateInstance(typeof(LoginServer), nonPublic: true);
            LoginNotice.LoginNoticeType? got = null;
            server.LoginAction += n => got = n.LoginType;
            var onAgentNotice = typeof(LoginService).GetMethod("OnAgentNotice", Any);
            var onChanged = (Action<LoginContext>)Delegate.CreateDelegate(typeof(Action<LoginContext>), server,
                typeof(LoginServer).GetMethod("OnLoginStateChanged", Any));
            try
            {
                onAgentNotice.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = true, lUid = 5150, sLoginType = "account" }, false });
                Assert.Equal(LoginNotice.LoginNoticeType.kLoginTypeSuccessed, got);
                Assert.Equal(5150, server.lUid);

                // An anonymous uid is no login of the user: the module hears nothing.
                got = null;
                onAgentNotice.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = true, lUid = 77 }, true });
                Assert.Null(got);
                Assert.Equal(5150, server.lUid);

                onAgentNotice.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = false }, false });
                Assert.Equal(LoginNotice.LoginNoticeType.kLoginTypeOut, got);
                Assert.Equal(0, server.lUid);
            }
            finally
            {
                LoginService.Instance.LoginStateChanged -= onChanged;
            }
        }

        private static object NewXmlFunc()
        {
            var type = typeof(LocalLoginModule).Assembly.GetType("Zenterix.Login.xml.XmlFunc");
            return Activator.CreateInstance(type, nonPublic: true);
        }

        private static T Call<T>(object target, string name, params object[] args)
        {
            return (T)target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        [Fact]
        public void RememberedAccounts_AreSavedAndReadBackAndEmptySavesRefused()
        {
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string dir = Path.Combine(Path.GetTempPath(), "zenterix-login-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                // No file yet: nothing to read.
                Assert.False(Call<bool>(NewXmlFunc(), "InitializeLoginSetting"));

                // As the login view model flushes its records: Jce, Base64, the XML file.
                var module = new LocalLoginModule
                {
                    AutoLogin = false,
                    AutoLoginUid = 42,
                    LoginType = "account",
                    vItems = new ObservableCollection<LocalLoginRecord>
                    {
                        new LocalLoginRecord { UserAccout = "alice", PassWord = "pw", PhotoUrl = "http://img.example/a.png" },
                        new LocalLoginRecord { UserAccout = "bob", PassWord = "", PhotoUrl = "" },
                    },
                };
                var os = new JceOutputStream();
                module.WriteTo(os);
                Assert.True(Call<bool>(NewXmlFunc(), "SaveToXmlFile", Convert.ToBase64String(os.toByteArray())));

                var reader = NewXmlFunc();
                Assert.True(Call<bool>(reader, "InitializeLoginSetting"));
                var read = (LocalLoginModule)reader.GetType().GetProperty("LoginSetting", Any).GetValue(reader);
                Assert.False(read.AutoLogin);
                Assert.Equal(42UL, read.AutoLoginUid);
                Assert.Equal("account", read.LoginType);
                Assert.Equal(new[] { "alice", "bob" }, new[] { read.vItems[0].UserAccout, read.vItems[1].UserAccout });
                Assert.Equal("pw", read.vItems[0].PassWord);
                Assert.Equal("http://img.example/a.png", read.vItems[0].PhotoUrl);

                // An empty save is refused and leaves the saved accounts in place.
                Assert.False(Call<bool>(NewXmlFunc(), "SaveToXmlFile", ""));
                var again = NewXmlFunc();
                Assert.True(Call<bool>(again, "InitializeLoginSetting"));
                Assert.Equal(2, ((LocalLoginModule)again.GetType().GetProperty("LoginSetting", Any).GetValue(again)).vItems.Count);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StoredModuleWithoutRecords_ReadsAsAnEmptyList()
        {
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string dir = Path.Combine(Path.GetTempPath(), "zenterix-login-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            try
            {
                var os = new JceOutputStream();
                new LocalLoginModule { AutoLoginUid = 7 }.WriteTo(os);
                Assert.True(Call<bool>(NewXmlFunc(), "SaveToXmlFile", Convert.ToBase64String(os.toByteArray())));

                var reader = NewXmlFunc();
                Assert.True(Call<bool>(reader, "InitializeLoginSetting"));
                var read = (LocalLoginModule)reader.GetType().GetProperty("LoginSetting", Any).GetValue(reader);
                Assert.NotNull(read.vItems);
                Assert.Empty(read.vItems);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(dir, true);
            }
        }
    }
}

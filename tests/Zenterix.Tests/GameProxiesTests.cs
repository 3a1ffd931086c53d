extern alias accel;

using System;
using System.Reflection;
using System.Text.Json;
using Microsoft.Win32;
using Xunit;
using GameRegInfo = accel::Zenterix.GameAcceleratorProxy.Models.GameRegInfo;
using PluginHelper = accel::Zenterix.GameAcceleratorProxy.Helpers.PluginHelper;

namespace Zenterix.Tests
{
    public class GameProxiesTests
    {
        [Fact]
        public void GameToolRegistryContextIsReadWithItsHiveNames()
        {
            // MainViewModel.OpenGameToolByReg reads the tool's context this way.
            var reg = JsonSerializer.Deserialize<GameRegInfo>(
                "{\"eRegTopNode\":\"CurrentUser\",\"sRegPath\":\"Software\\\\Tool\",\"sRegKey\":\"InstallDir\",\"sExeName\":\"tool.exe\"}");

            Assert.Equal(RegistryHive.CurrentUser, reg.eRegTopNode);
            Assert.Equal("Software\\Tool", reg.sRegPath);
            Assert.Equal("tool.exe", reg.sExeName);
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<GameRegInfo>("{\"eRegTopNode\":\"HKCU\"}"));
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<GameRegInfo>("{\"eRegTopNode\":2}"));
        }

        [Fact]
        public void BoosterCommandLineOfASignedOutUserCarriesOnlyItsOptions()
        {
            var helper = new PluginHelper("GameAccelerator");
            var args = typeof(PluginHelper).GetMethod("GetNaipingLaunchArguments", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal("--hostapp=huyapc --options=\"{\"type\":1}\"", args.Invoke(helper, new object[] { "{\"type\":1}" }));
            Assert.Equal("--hostapp=huyapc", args.Invoke(helper, new object[] { "" }));
        }
    }
}

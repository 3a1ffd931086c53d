using System;
using System.Collections.Generic;
using System.IO;
using BelvaTra;
using BelvaTra.Update.Component.Config;
using BelvaTra.Update.Model;
using BelvaTra.Update.Utility;
using Xunit;

namespace Zenterix.Tests
{
    public class SharedPartsTests
    {
        [Fact]
        public void PushNewHistoryVersion_KeepsNewestWithinLimitAndReturnsDropped()
        {
            var record = new UpdateRecord();
            record.HistoryVersions = new List<ComponentVersion> { ComponentVersion.From("1.1"), ComponentVersion.From("1.0") };
            var control = new HistoryVersionControl { HistoryVersionLimit = 2 };

            var removed = control.PushNewHistoryVersion(record, ComponentVersion.From("1.2"));

            Assert.Equal(new[] { "1.2", "1.1" }, record.HistoryVersions.ConvertAll(v => v.Version));
            Assert.Equal("1.0", Assert.Single(removed).Version);
            Assert.Null(control.PushNewHistoryVersion(record, ComponentVersion.Default));
        }

        [Fact]
        public void CompareVersion_ComparesPartsAsNumbers()
        {
            Assert.True(ComponentHelper.CompareVersion("1.10", "1.9") > 0);
            Assert.True(ComponentHelper.CompareVersion("1.2", "1.2.1") < 0);
            Assert.True(ComponentHelper.CompareVersion("", "0.1") < 0);
            Assert.Equal(0, ComponentHelper.CompareVersion("2.0", "2.0"));
        }

        [Fact]
        public void DatFileConfig_SavedUpdateRecordLoadsBackAndUnsavedGivesDefault()
        {
            string name = "test-" + Guid.NewGuid().ToString("N");
            try
            {
                var config = new DatFileConfig { ComponentName = name };
                config.LoadConfig();
                Assert.True(config.GetUpdateRecord().CurrentVersion.IsDefault);

                var record = new UpdateRecord { CurrentVersion = ComponentVersion.From("2.1"), LastUpdateTime = new DateTime(2026, 1, 2) };
                record.HistoryVersions.Add(ComponentVersion.From("2.0"));
                config.SetUpdateRecord(record);
                Assert.True(config.Save());

                var reloaded = new DatFileConfig { ComponentName = name };
                reloaded.LoadConfig();
                var loaded = reloaded.GetUpdateRecord();
                Assert.Equal("2.1", loaded.CurrentVersion.Version);
                Assert.Equal("2.0", Assert.Single(loaded.HistoryVersions).Version);
                Assert.Equal(new DateTime(2026, 1, 2), loaded.LastUpdateTime);
            }
            finally
            {
                string dir = Path.Combine(FXService.Instance.AppConfigPath, "ComponentUpdate", name);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}

extern alias person;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using person::Zenterix.Person.LocalProtocal;
using person::Zenterix.Person.LocalProtocal.OldHistory;
using Wup.Jce;
using Xunit;

namespace Zenterix.Tests
{
    public class PersonImTests
    {
        // The guest watch history as PersonVM saves it to HistoryWatch.config and loads it back.
        private static HistorySetting SaveAndLoad(HistorySetting setting)
        {
            JceOutputStream os = new JceOutputStream();
            setting.WriteTo(os);
            string data = Convert.ToBase64String(os.toByteArray());
            HistorySetting loaded = new HistorySetting();
            loaded.ReadFrom(new JceInputStream(Convert.FromBase64String(data)));
            return loaded;
        }

        [Fact]
        public void GuestHistoryKeepsItsDaysAndRoomsAcrossTheConfigFile()
        {
            HistorySetting setting = new HistorySetting();
            setting.GuestHistory.Add(new DayRecord
            {
                sDate = "2026-12-13",
                vRecords = new ObservableCollection<HistoryItem>
                {
                    new HistoryItem { lUid = 1001, sNick = "主播", sGame = "英雄联盟", sAvatar = "a.png", sLiveDesc = "第一行\r\n第二行" },
                    new HistoryItem { lUid = 1002, sNick = "b" },
                }
            });
            setting.GuestHistory.Add(new DayRecord { sDate = "2026-12-12" });

            HistorySetting loaded = SaveAndLoad(setting);

            Assert.Equal(new[] { "2026-12-13", "2026-12-12" }, loaded.GuestHistory.ConvertAll(d => d.sDate));
            Assert.Equal(2, loaded.GuestHistory[0].vRecords.Count);
            HistoryItem first = loaded.GuestHistory[0].vRecords[0];
            Assert.Equal(1001, first.lUid);
            Assert.Equal("主播", first.sNick);
            Assert.Equal("英雄联盟", first.sGame);
            // The description is kept on one line.
            Assert.Equal("第一行第二行", first.sLiveDesc);
            Assert.Empty(loaded.GuestHistory[1].vRecords);
        }

        [Fact]
        public void AConfigWithoutGuestHistoryLoadsAsNoHistory()
        {
            HistorySetting loaded = SaveAndLoad(new HistorySetting { GuestHistory = new List<DayRecord>() });

            Assert.NotNull(loaded.GuestHistory);
            Assert.Empty(loaded.GuestHistory);
        }
    }
}

extern alias searchctrl;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using SearchViewModel = searchctrl::Zenterix.TitleLayout.SearchCtrl.ViewModel.SearchViewModel;
using XmlFunc = searchctrl::Zenterix.TitleLayout.SearchCtrl.xml.XmlFunc;

namespace Zenterix.Tests
{
    // The title bar's search box (087): its history and the file that keeps it, its suggestion and
    // hot-word requests, without its view.
    public class TitleLayoutTests
    {
        private static readonly string ConfigDir = Path.Combine(Path.GetTempPath(), "titlelayout-" + Guid.NewGuid().ToString("N"));

        // XmlFunc keeps the history under the user's application data; the tests point it at a
        // folder of their own while the singleton and each XmlFunc are made.
        private static T InConfigDir<T>(Func<T> make)
        {
            Directory.CreateDirectory(ConfigDir);
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigDir);
            try
            {
                return make();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
            }
        }

        private static SearchViewModel Vm()
        {
            var vm = InConfigDir(SearchViewModel.Instance);
            vm.DeleteAllRecord();
            return vm;
        }

        [Fact]
        public void SearchHistoryPutsTheLatestFirstAndKeepsTen()
        {
            var vm = Vm();
            for (int i = 0; i < 12; i++)
            {
                vm.insertRecord("k" + i);
            }
            vm.insertRecord("k5");
            vm.insertRecord("");

            Assert.Equal(10, vm.SearchRecord.Count);
            Assert.Equal(new[] { "k5", "k11", "k10", "k9" }, vm.SearchRecord.Take(4));
            Assert.DoesNotContain("k1", vm.SearchRecord);

            vm.DeleteRecord("k10");
            vm.DeleteRecord("absent");
            Assert.Equal(9, vm.SearchRecord.Count);
            Assert.DoesNotContain("k10", vm.SearchRecord);
        }

        [Fact]
        public void SearchHistoryIsReadBackFromItsFile()
        {
            var vm = Vm();
            vm.insertRecord("first");
            vm.insertRecord("second");

            var read = InConfigDir(() => new XmlFunc());
            Assert.True(read.InitializeSearchSetting());
            Assert.Equal(new[] { "second", "first" }, read.searchRecordSetting.vSearch);

            // A file whose SearchInfo is not Base64 Jce reads as no history.
            var file = Directory.GetFiles(ConfigDir, "*LocalSearchRecord.xml", SearchOption.AllDirectories).Single();
            File.WriteAllText(file, "<Root><SearchInfo>not base64!</SearchInfo></Root>");
            var bad = InConfigDir(() => new XmlFunc());
            Assert.False(bad.InitializeSearchSetting());
            Assert.Empty(bad.searchRecordSetting.vSearch);
        }

        [Fact]
        public void SuggestionsAndHotWordsAreAskedAndShown()
        {
            var vm = Vm();
            using var net = new ProgramNet();
            var reqs = net.Packs;
            try
            {
                vm.GetAssociateAndHotKeyWord("ab");
                vm.GetAssociateAndHotKeyWord("");
                vm.GetAssociateAndHotKeyWord(null);
                Assert.Equal(new[] { "getAssociateKeyWord", "getFinalHotKeywords" }, reqs.Select(r => r.FuncName));
                Assert.Equal("ab", WupHelper.PacketToReq<GetAssociateKeyWordReq>(reqs[0]).sKeyWord);

                var words = new GetAssociateKeyWordRsp { vAssociateWordWithType = new List<AssociateWord> { new AssociateWord { sAssociateWord = "abc", lPid = 3 } } };
                var answer = new UniPacket();
                answer.Put("tRsp", words);
                net.Answer(reqs[0], answer);
                Assert.Equal("abc", vm.AssociateWordWithColor.Single().text);
                Assert.Equal(3, vm.AssociateWordWithColor.Single().lPid);

                var hot = new SMGetFinalHotKeywordsRsp { vHotKeys = new List<string> { "h1", "h2" } };
                answer = new UniPacket();
                answer.Put("tRsp", hot);
                net.Answer(reqs[1], answer);
                Assert.Equal(new[] { "h1", "h2" }, vm.HotKeyWord.Select(h => h.HotKey));
                Assert.Equal("h1", vm.HotKeyShowInSearchCtrl);
            }
            finally
            {
                vm.RefreshHotKey.Stop();
            }
        }

        [Fact]
        public void AClickedHistoryWordIsReportedWithItsPlace()
        {
            var vm = Vm();
            vm.insertRecord("a");
            vm.insertRecord("b");
            var got = new ManualResetEventSlim();
            var keys = new List<string>();
            Action<object> onClick = o => { lock (keys) keys.Add(((ClickEvent)o).sEventKey); got.Set(); };
            CommImpl.Impl.Register(typeof(ClickEvent), onClick);
            try
            {
                vm.ReportClickEvent("History", "a");
                Assert.True(got.Wait(5000));
                lock (keys) Assert.Contains("Audience/TopColumn/SearchBar/History/No2", keys);
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(ClickEvent), onClick);
            }
        }
    }
}

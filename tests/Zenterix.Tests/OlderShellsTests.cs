using System;
using System.IO;
using Xunit;
using Zenterix.Component;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdPage.ViewType;

namespace Zenterix.Tests
{
    // ComponentTests writes the same deploy.xml.
    [Collection("deploy.xml")]
    public class OlderShellsTests
    {
        [Fact]
        public void DeployComponentTableLoadsEagerEntriesDropsBadOnesAndAnswersTheFrames()
        {
            string dll = Path.DirectorySeparatorChar + "Zenterix.Tests.dll";
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "deploy.xml"),
                "<root>" +
                "<com name=\"viewframe\" dll=\"" + dll + "\" class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" />" +
                "<com name=\"broken\" delay=\"maybe\" dll=\"" + dll + "\" class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" />" +
                "<com name=\"watchframe\" delay=\"true\" dll=\"" + dll + "\" class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" />" +
                "</root>");
            Zenterix.DeployModel.Work.ComponentImpl.Impl.InitStart();

            IZenterixComponent view = IZenterixComponent.GetComAction("viewframe");
            Assert.NotNull(view);
            Assert.Same(view, IZenterixComponent.GetComAction("viewframe"));
            Assert.NotNull(IZenterixComponent.GetComAction("watchframe"));
            // An entry whose delay is no bool is dropped; the others stay.
            Assert.Null(IZenterixComponent.GetComAction("broken"));
        }

        [Fact]
        public void ViewFrameRoutesThePageCommandsToItsFrame()
        {
            var vm = new Zenterix.ViewFrame.ViewModel.ViewViewModel();
            string key = null;
            object lives = null;
            vm.GoSearchAction = k => key = k;
            vm.GoLivesAction = o => lives = o;
            vm.Init();

            var goLives = new GoLives { GameName = "lol" };
            CommImpl.Impl.SendMessage(new GoSearch { sSearchKey = "abc" });
            CommImpl.Impl.SendMessage(goLives);
            Assert.Equal("abc", key);
            Assert.Same(goLives, lives);
        }
    }
}

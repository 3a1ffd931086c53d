using System;
using System.IO;
using Xunit;
using Zenterix.Component;

namespace Zenterix.Tests
{
    internal class DemoComponent : IZenterixComponent
    {
        public static IZenterixComponent Create()
        {
            return new DemoComponent();
        }
    }

    [Collection("deploy.xml")]
    public class ComponentTests
    {
        [Fact]
        public void DelayedComponentIsLoadedFromDeployXmlOnFirstUseAndKept()
        {
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "deploy.xml"),
                "<root><com name=\"demo\" delay=\"true\" dll=\"" + Path.DirectorySeparatorChar + "Zenterix.Tests.dll\" " +
                "class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" /></root>");
            ComponentImpl.Instance().Start();

            IZenterixComponent first = ComponentImpl.Instance().GetComponent("demo");

            Assert.NotNull(first);
            Assert.Equal("Zenterix.Tests.DemoComponent", first.GetType().FullName);
            Assert.Same(first, ComponentImpl.Instance().GetComponent("demo"));
            Assert.Null(ComponentImpl.Instance().GetComponent("none"));
        }

        [Fact]
        public void CommentInDeployXmlDoesNotStopTheComponentsAfterIt()
        {
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "deploy.xml"),
                "<root><!-- plugins --><com name=\"commented\" delay=\"true\" dll=\"" + Path.DirectorySeparatorChar + "Zenterix.Tests.dll\" " +
                "class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" /></root>");
            ComponentImpl.Instance().Start();

            Assert.NotNull(ComponentImpl.Instance().GetComponent("commented"));
        }

        [Fact]
        public void BadEntryInDeployXmlIsReportedAndTheEntriesAfterItStillLoad()
        {
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "deploy.xml"),
                "<root><com name=\"baddelay\" delay=\"yes\" dll=\"" + Path.DirectorySeparatorChar + "Zenterix.Tests.dll\" " +
                "class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" />" +
                "<com name=\"afterbad\" delay=\"true\" dll=\"" + Path.DirectorySeparatorChar + "Zenterix.Tests.dll\" " +
                "class=\"Zenterix.Tests.DemoComponent\" func=\"Create\" /></root>");

            Assert.False(ComponentImpl.Instance().Start());
            Assert.NotNull(ComponentImpl.Instance().GetComponent("afterbad"));
        }
    }
}

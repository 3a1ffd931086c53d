using System.Collections.Generic;
using DaldeVio.ViewModel;
using VelreNex.SolvoVo;
using Xunit;

namespace Zenterix.Tests
{
    public class StartRoutingTests
    {
        [Fact]
        public void EnterMessageLoadsThePagePluginItNames()
        {
            var asked = new List<string>();
            var loader = new PluginLoader(name => { asked.Add(name); return null; });

            loader.Route(new EnterLives { iGameId = 1, sGameName = "x" });
            loader.Route(new EnterClass());
            loader.Route(new EnterMatch());
            loader.Route(new EnterHomePage());
            // The shell's own pages and the live room open no plug-in.
            Assert.False(loader.Route(new EnterSearch()));
            Assert.False(loader.Route(new EnterWatch()));

            Assert.Equal(new[] { "Zenterix.LivesPage.dll", "Zenterix.ClassPage.dll", "Zenterix.MatchPage.dll", "Zenterix.HomePage.dll" }, asked);
        }

        [Fact]
        public void PluginMissingFromItsFolderIsRetriedOnTheNextMessage()
        {
            var asked = new List<string>();
            var loader = new PluginLoader(name => { asked.Add(name); return null; });

            Assert.False(loader.Route(new EnterLives()));
            Assert.False(loader.Route(new EnterLives()));

            Assert.Equal(2, asked.Count);
            Assert.Null(loader.GetLoaded(typeof(EnterLives).ToString()));
        }
    }
}

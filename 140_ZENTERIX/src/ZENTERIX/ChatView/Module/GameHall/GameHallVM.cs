using System;

namespace Zenterix.ChatView.Module.GameHall
{
    /// <summary>
    /// The game hall under the chat and the game's web site.
    /// </summary>
    public class GameHallVM : BelvaTra.UI.ViewModelBase
    {
        private static readonly Lazy<GameHallVM> lazy = new Lazy<GameHallVM>(() => new GameHallVM());
        public static GameHallVM Instance => lazy.Value;

        /// <summary>
        /// Set once the browser (CefSharp) is ready (CefSharpInitializeReady on the bus).
        /// </summary>
        public bool bIsInitializeCef;
        public Action<bool> ActCefSharpInitializeReady;

        /// <summary>
        /// The anchor of the room the hall shows games for.
        /// </summary>
        public long lCurPid;
    }
}

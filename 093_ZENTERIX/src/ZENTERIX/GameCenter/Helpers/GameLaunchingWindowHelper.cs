/*
 * Shows a small launching window in the bottom-right corner of the screen while games are
 * starting, and tracks those games by package name in a set. StartShowGameLaunching adds a name
 * and creates and shows the window. EndShowGameLaunching removes a name and closes the window once
 * no names remain. ClearLaunching drops every name and closes the window. Each public method
 * queues its work through Helper.InvokeOnUIAsync. The window's Closed handler resets the window
 * field and the set, so the next start builds a fresh window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.UI.GameLaunching;
using BelvaTra.UI;

namespace Zenterix.GameCenter.Helpers
{
    internal class GameLaunchingWindowHelper
    {
        /// <summary>
        /// Null while no window is open; set back to null by the Closed handler, whichever way the
        /// window was closed.
        /// </summary>
        private GameLaunchingWindow _launchingWindow;


        /// <summary>
        /// The single instance is built the first time Instance is read.
        /// </summary>
        private static readonly Lazy<GameLaunchingWindowHelper> Lazy =
            new Lazy<GameLaunchingWindowHelper>(() => new GameLaunchingWindowHelper());

        public static GameLaunchingWindowHelper Instance => Lazy.Value;

        /// <summary>
        /// Because the names are kept in a HashSet, starting the same package twice adds it once,
        /// so one matching end call is enough to remove it.
        /// </summary>
        public void StartShowGameLaunching(MGameBase game)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    _launchingGamePackageNames.Add(game.PackageName);

                    if (_launchingWindow == null)
                    {
                        _launchingWindow = new GameLaunchingWindow();
                        _launchingWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                        // Sets the window's bottom edge 10 units above the bottom of the work
                        // area, for example work area bottom 1040 and window height 120 give Top
                        // 910; Left leaves 14 units to the right edge.
                        _launchingWindow.Top = SystemParameters.WorkArea.Bottom - _launchingWindow.Height - 10;
                        _launchingWindow.Left = SystemParameters.WorkArea.Right - _launchingWindow.Width - 14;
                        // The window stays above other windows but does not take keyboard focus
                        // when shown.
                        _launchingWindow.ShowActivated = false;
                        _launchingWindow.Topmost = true;

                        // Closing the window by any path, including by the user, clears the
                        // tracked names, so names left over from an old window cannot keep a new
                        // one open.
                        _launchingWindow.Closed += (s, e) =>
                        {
                            _launchingWindow = null;
                            _launchingGamePackageNames.Clear();
                        };
                    }

                    if (_launchingGamePackageNames.Count > 0)
                        _launchingWindow.Show();
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"StartShowGameLaunching show window error: {e.Message}");
                }
            });
        }

        public void EndShowGameLaunching(MGameBase game)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Removing a name that is not tracked does nothing; the window closes only
                    // when the set is empty.
                    _launchingGamePackageNames.Remove(game.PackageName);
                    if (_launchingGamePackageNames.Count <= 0)
                    {
                        _launchingWindow?.Close();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"EndShowGameLaunching close window error: {e.Message}");
                }
            });
        }

        public void ClearLaunching()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Closing the window also runs the Closed handler, which clears the set again
                    // and sets the window field to null.
                    _launchingGamePackageNames.Clear();
                    _launchingWindow?.Close();
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"ClearLaunching close window error: {e.Message}");
                }
            });
        }

        /// <summary>
        /// Holds the package names of games that are still launching.
        /// </summary>
        private HashSet<string> _launchingGamePackageNames = new HashSet<string>();
    }
}

/*
 * Shows a modal forced account upgrade window for a given URL. Initialization logs and rejects an
 * empty or non-absolute URL. Execution posts the dialog to the UI thread, owned by the nearest
 * loaded window.
 */
using System;
using System.Windows;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.Login.Views;

namespace Zenterix.Login.Procedure
{
    internal class AccountForceUpgradeProcedure : LoginSessionProcedure
    {
        public Window OwnerWindow { get; set; }
        public string Url { get; set; }
        public EventHandler.ILoginEventHandler LoginEventHandler { get; set; }

        protected override bool OnInitialize()
        {
            if (string.IsNullOrEmpty(Url) || !Uri.IsWellFormedUriString(Url, UriKind.Absolute))
            {
                Logging.Impl.Error("Invalid Account Force Upgrade Url. url=>" + Url);
                return false;
            }

            return base.OnInitialize();
        }

        protected override void OnExecuteProcedure()
        {
            DispatcherHelper.InvokeOnUIAsync(ShowUpgradeWindow);
        }

        private Window GetOwnerWindow()
        {
            var baseWindow = OwnerWindow;
            // Walks up the Owner chain past windows that are not yet loaded. If none is loaded, or
            // OwnerWindow is null, the application's main window becomes the owner.
            while (baseWindow != null && !baseWindow.IsLoaded)
            {
                baseWindow = baseWindow.Owner;
            }

            return baseWindow ?? Application.Current.MainWindow;
        }

        private void ShowUpgradeWindow()
        {
            // ShowDialog does not return until the window closes. The window receives this
            // procedure and the event handler, which may be null.
            new AccountForceUpgradeWindow
            {
                LoginEventHandler = LoginEventHandler,
                LoginProcedure = this,
                Owner = GetOwnerWindow(),
                Url = Url
            }.ShowDialog();
        }
    }
}

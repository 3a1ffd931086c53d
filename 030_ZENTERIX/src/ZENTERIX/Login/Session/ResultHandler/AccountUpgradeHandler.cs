/*
 * After a successful login, looks for an anchor tag with an href in the success description. If it
 * finds one, it opens the forced account upgrade window for that URL through an
 * AccountForceUpgradeProcedure created on the UI thread.
 */
using System.Text.RegularExpressions;
using Zenterix.Login.Procedure;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using BelvaTra.Dispatcher;
using System.Windows;

namespace Zenterix.Login.Session.ResultHandler
{
    internal class AccountUpgradeHandler : EmptyLoginResultHandler
    {
        private ILoginProcedure _accountForceUpgradeProcedure;
          
        public override void LoginSuccess(CallLoginSuccessArgs args)
        {
            var accountUpgradeUrl = ExtractAccountUpgradeUrl(args.Description);
            if (!string.IsNullOrEmpty(accountUpgradeUrl))
            {
                ShowAccountUpgradeWindow(accountUpgradeUrl);
            }
        }

        private void ShowAccountUpgradeWindow(string accountUpgradeUrl)
        {
            DispatcherHelper.InvokeOnUI(() => {
                // Each upgrade replaces the procedure kept in the field, and the window gets no
                // event handler. A URL that fails the procedure's absolute-URI check is only
                // logged, and no window appears.
                _accountForceUpgradeProcedure = new AccountForceUpgradeProcedure
                {
                    Url = accountUpgradeUrl,
                    OwnerWindow = Application.Current.MainWindow,
                    LoginEventHandler = null
                };

                if (_accountForceUpgradeProcedure.Initialize(null))
                {
                    _accountForceUpgradeProcedure.StartProcedure();
                }
            });
        }

        private string ExtractAccountUpgradeUrl(string description)
        {
            // The href must be quoted. For <a href='u'> the href group is u, but an unquoted value
            // fails because \1 then refers to a group that captured nothing. A null description
            // makes Regex.Matches throw ArgumentNullException.
            var matches = Regex.Matches(description, "<a[^>]*href=([\"'])?(?<href>[^'\"]+)\\1[^>]*>", RegexOptions.IgnoreCase);
            if (matches.Count == 0)
            {
                return null;
            }

            foreach (Match match in matches)
            {
                string href = match.Groups["href"].Value;
                if (!string.IsNullOrEmpty(href))
                {
                    return href;
                }
            }

            return null;
        }
    }
}

using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.ViewModels;

namespace Zenterix.GameCenter.GamePage.GameSettings
{
    /// <summary>
    /// The settings item (CreateElement with SettingItem) that uninstalls the Android engine the
    /// mobile games run in.
    /// </summary>
    public partial class UninstallSettingItem
    {
        public UninstallSettingItem()
        {
            InitializeComponent();
        }

        private void UninstallBtn_Click(object sender, RoutedEventArgs e)
        {
            UninstallBtn.IsEnabled = false;
            Task.Run(async () =>
            {
                var watch = Stopwatch.StartNew();
                var ok = await EngineSdkWrapper.Instance.UninstallEngineAsync();
                MetricReporter.ReportEngineUninstallQuality(
                    ok ? MetricReporter.EngineUninstallResult.Successful : MetricReporter.EngineUninstallResult.Failed,
                    "", watch.ElapsedMilliseconds);
                if (ok)
                {
                    EngineViewModel.Instance.UpdateState = UpdateState.NeedUpdate;
                }
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => UninstallBtn.IsEnabled = true);
            });
        }
    }
}

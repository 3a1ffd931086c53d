/*
 * Makes the process exit code report whether WPF startup succeeded: 0 once base startup returns, 1
 * if any of the three unhandled-exception hooks fires first.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
namespace StartCheckTest {
  public partial class App : Application {
    public App() {
      // The handlers are attached in the constructor so they are in place before OnStartup runs.
      this.DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(this.App_DispatcherUnhandledException);
      TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(this.TaskScheduler_UnobservedTaskException);
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(App.CurrentDomain_UnhandledException);
    }

    protected override void OnStartup(StartupEventArgs e) {
      base.OnStartup(e);
      // Exit code 0 is reached only if base startup returned without throwing.
      Environment.Exit(0);
    }

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
      Environment.Exit(1);
    }

    private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
      Environment.Exit(1);
    }

    private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e) {
      Environment.Exit(1);
    }
  }
}

/*
 * The entry point reads positional command-line arguments into the shared RepairMode settings and
 * then starts the WPF application. Creating App triggers its static constructor, so a second
 * instance exits there before any window opens.
 */
using System;

namespace MinoVia
{
    class MainApp
    {
        [STAThread]
        static void Main(string[] args)
        {
            // HttpClientManager.HttpPost writes its body as gb2312, which .NET knows only through this provider.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            try
            {
                // The first four arguments are taken as a group. With three or fewer, all of them
                // keep their RepairMode defaults; for example, a lone dump path is ignored.
                if (args.Length >= 4)
                {
                    RepairMode.Instance().DmpFileName = args[0];
                    RepairMode.Instance().ShowWnd = args[1];
                    RepairMode.Instance().AppVersion = args[2];
                    RepairMode.Instance().DmpThread = args[3];
                }

                // http reqires param
                if (args.Length >= 5)
                {
                    RepairMode.Instance().sUid = args[4];
                }

                // add details
                if (args.Length >= 6)
                {
                    RepairMode.Instance().details = args[5];
                    System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] details= {0} ", RepairMode.Instance().details));
                }

                App app = new App();
                app.InitializeComponent();
                // Run blocks until the application shuts down. Any exception that reaches this
                // point is only logged.
                app.Run();
            }
            catch( Exception e )
            {
                System.Diagnostics.Debugger.Log(3, null, string.Format("[MinoVia] args error {0}", e.Message));
            }

        }
    }
}

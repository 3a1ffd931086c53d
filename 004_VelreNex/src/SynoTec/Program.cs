using System;

namespace SynoTec
{
    /// <summary>
    /// The start of SynoTec.exe: App has no App.xaml, so the process runs it here; its Startup
    /// handler reads the argument.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }
    }
}

using System.Threading;

namespace SuperDownload
{
    /// <summary>
    /// The process has no window: Run holds the main thread until Exit is called.
    /// </summary>
    internal class AppNoWindow
    {
        private readonly ManualResetEventSlim _exit = new ManualResetEventSlim(false);

        public void Run()
        {
            _exit.Wait();
        }

        public void Exit()
        {
            _exit.Set();
        }
    }
}

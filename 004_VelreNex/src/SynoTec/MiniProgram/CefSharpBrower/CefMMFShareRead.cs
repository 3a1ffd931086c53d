using System.Windows;
using EvneVik.WebView.Args;
using EvneVik.WebView.MemoryMappedFiles;

namespace SynoTec.MiniProgram.CefSharpBrower
{
    /// <summary>
    /// The shared memory through which the off-screen page's pixels reach the main client's
    /// WebViewOsrProxy (the mapping "&lt;id&gt;_WVOffScreenData"); each bitmap goes as one frame.
    /// </summary>
    public class CefMMFShareRead
    {
        private const long kMmfSize = 26000000;
        private readonly MemoryMappedFileClient _client;
        private long _paintIndex;

        public CefMMFShareRead(string name)
        {
            _client = new MemoryMappedFileClient(name, kMmfSize);
        }

        public void Start()
        {
            _client.Start();
        }

        public void Stop()
        {
            _client.Stop();
        }

        public void SendBitmap(byte[] buffer, int width, int height, Rect dirty)
        {
            _client.Send(new PaintBitUpdatedArgs
            {
                Buffer = buffer,
                Width = width,
                Height = height,
                DirtyX = (int)dirty.X,
                DirtyY = (int)dirty.Y,
                DirtyW = (int)dirty.Width,
                DirtyH = (int)dirty.Height,
                PaintIndex = ++_paintIndex,
            });
        }
    }
}

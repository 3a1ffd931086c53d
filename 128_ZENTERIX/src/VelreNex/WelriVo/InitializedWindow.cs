using System;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// The window handles the ad helper process lays its views over: the main and top windows of
    /// the client and the page's video and tool windows.
    /// </summary>
    public class InitializedWindow : JceStruct
    {
        public IntPtr mainWindow { get; set; }
        public IntPtr topWindow { get; set; }
        public IntPtr videoWindow { get; set; }
        public IntPtr toolWindow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            mainWindow = new IntPtr(_is.Read(0L, 0, false));
            topWindow = new IntPtr(_is.Read(0L, 1, false));
            videoWindow = new IntPtr(_is.Read(0L, 2, false));
            toolWindow = new IntPtr(_is.Read(0L, 3, false));
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mainWindow.ToInt64(), 0);
            _os.Write(topWindow.ToInt64(), 1);
            _os.Write(videoWindow.ToInt64(), 2);
            _os.Write(toolWindow.ToInt64(), 3);
        }
    }
}

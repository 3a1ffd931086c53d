// Stand-in for Vlc.DotNet (Core, Forms and Wpf), the binding of the native libvlc player, which no
// package in reach serves. It plays nothing: EndInit asks for the library folder as the real one does,
// and the player keeps the position and volume it is given, but never reports Playing or EndReached.
using System;
using System.IO;

namespace Vlc.DotNet.Core
{
    public class VlcMediaPlayerEndReachedEventArgs : EventArgs
    {
    }

    public class VlcMediaPlayerPlayingEventArgs : EventArgs
    {
    }

    public class AudioManagement
    {
        public int Volume { get; set; } = 100;
    }
}

namespace Vlc.DotNet.Forms
{
    public class VlcLibDirectoryNeededEventArgs : EventArgs
    {
        public DirectoryInfo VlcLibDirectory { get; set; }
    }

    public class VlcControl
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public long Time { get; set; }
        public Core.AudioManagement Audio { get; } = new Core.AudioManagement();
        public DirectoryInfo VlcLibDirectory { get; private set; }

        public event EventHandler<VlcLibDirectoryNeededEventArgs> VlcLibDirectoryNeeded;
        public event EventHandler<Core.VlcMediaPlayerEndReachedEventArgs> EndReached;
        public event EventHandler<Core.VlcMediaPlayerPlayingEventArgs> Playing;

        public void EndInit()
        {
            var e = new VlcLibDirectoryNeededEventArgs();
            VlcLibDirectoryNeeded?.Invoke(this, e);
            VlcLibDirectory = e.VlcLibDirectory;
        }

        public void Play(string mrl, params string[] options)
        {
            Time = 0;
        }

        public void Play()
        {
        }

        public void Pause()
        {
        }

        public void Stop()
        {
            Time = 0;
        }
    }
}

namespace Vlc.DotNet.Wpf
{
    public class VlcControl : System.Windows.Controls.UserControl
    {
        public Forms.VlcControl MediaPlayer { get; } = new Forms.VlcControl();
    }
}

/*
 * Jce message for a screen state change: a full-screen flag, width, height and NewParent at tags 0
 * to 3, all required when read.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class ScreenChanged : JceStruct
    {
        public bool bIsFullScreen { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// A long at tag 3; ReadFrom and WriteTo must keep it at the same tag and type.
        /// </summary>
        public long NewParent { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bIsFullScreen = _is.Read(bIsFullScreen, 0, true);
            Width = _is.Read(Width, 1, true);
            Height = _is.Read(Height, 2, true);
            NewParent = _is.Read(NewParent, 3, true);

        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsFullScreen, 0);
            _os.Write(Width, 1);
            _os.Write(Height, 2);
            _os.Write(NewParent, 3);
        }
    }
    
}

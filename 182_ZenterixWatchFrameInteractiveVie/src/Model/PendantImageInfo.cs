/*
 * Holds an image's width, height and raw bytes as public fields.
 */
using System.Runtime.CompilerServices;

namespace Zenterix.WatchFrame.InteractiveView.Model
{
    public class PendantImageInfo
    {
        public int iWidth;
        public int iHeight;
        public byte[] dataBytes;
    }
}

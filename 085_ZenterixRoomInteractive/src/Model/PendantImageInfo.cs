/*
 * Pixel width, height and raw file bytes of one cached pendant image.
 */
namespace Zenterix.RoomInteractive.Model
{
    public class PendantImageInfo
    {
        public int iWidth;
        public int iHeight;
        public byte[] dataBytes;
    }
}

/*
 * Carries an int window handle alongside four plain int fields.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class WndHandleParam
    {
        public int hWnd;
        public int x;
        public int y;
        public int w;
        public int h;
    }
}

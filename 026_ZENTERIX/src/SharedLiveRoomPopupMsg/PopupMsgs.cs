using System.Text;
using Wup.Jce;

namespace SharedLiveRoomPopupMsg
{
    // The room's shared popup queue messages (show, hide, answer); the box plug-in subscribes to them
    // and posts a hide when its own popup is closed by hand. Their fields are not in the code.
    public class PopupShow : JceStruct
    {
        public override void WriteTo(JceOutputStream _os) { }
        public override void ReadFrom(JceInputStream _is) { }
        public override void Display(StringBuilder _os, int _level) { }
    }

    public class PopupHide : JceStruct
    {
        public override void WriteTo(JceOutputStream _os) { }
        public override void ReadFrom(JceInputStream _is) { }
        public override void Display(StringBuilder _os, int _level) { }
    }

    public class PopupRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream _os) { }
        public override void ReadFrom(JceInputStream _is) { }
        public override void Display(StringBuilder _os, int _level) { }
    }
}

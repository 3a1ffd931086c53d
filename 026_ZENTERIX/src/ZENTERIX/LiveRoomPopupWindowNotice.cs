/*
 * Wraps a list of LiveRoomPopupWindow entries as its single Jce field under tag 0, with matching
 * write, read and display methods.
 */
#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0419
#pragma warning disable CS1571
#pragma warning disable CS1587

using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    ///对象定义
    /// </summary>
    /// 
    [global::System.Serializable]
    public sealed partial class LiveRoomPopupWindowNotice : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts null. This class never creates the list; only a setter or ReadFrom replaces it.
        /// </summary>
        public global::System.Collections.Generic.List<LiveRoomPopupWindow> vWindow
        {
            get; set;
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.vWindow, 0);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.vWindow = (global::System.Collections.Generic.List<LiveRoomPopupWindow>) _is.Read(this.vWindow, 0, false);
        }
        
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(vWindow, "vWindow");
        }
    }
}

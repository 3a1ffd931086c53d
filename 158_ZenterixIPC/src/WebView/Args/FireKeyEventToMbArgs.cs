/*
 * Carries a virtual key code, a flags word and a system-key flag, serialized under Jce tags 0, 1
 * and 2.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class FireKeyEventToMbArgs : EventMessageArgs
    {

        public uint VirtualKey
        {
            get;
            set;
        }
        public uint Flags
        {
            get;
            set;
        }
        public bool SystemKey
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.VirtualKey, 0);
            _os.Write(this.Flags, 1);
            _os.Write(this.SystemKey, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read is handed the property's current value and the tag WriteTo used, and its
            // boxed result is cast back, so tag numbers and types here must match WriteTo.
            this.VirtualKey = (uint)_is.Read(this.VirtualKey, 0, true);
            this.Flags = (uint)_is.Read(this.Flags, 1, true);
            this.SystemKey = (bool)_is.Read(this.SystemKey, 2, true);
        }
    }
}

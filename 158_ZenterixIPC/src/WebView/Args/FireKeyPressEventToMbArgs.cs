/*
 * Same shape as the key-event message, but the key is a string Code; the three values go under Jce
 * tags 0, 1 and 2.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class FireKeyPressEventToMbArgs : EventMessageArgs
    {

        public string Code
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
            _os.Write(this.Code, 0);
            _os.Write(this.Flags, 1);
            _os.Write(this.SystemKey, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Tags must match WriteTo one for one, since both ends of the message rely on the same
            // numbering and types.
            this.Code = (string)_is.Read(this.Code, 0, true);
            this.Flags = (uint)_is.Read(this.Flags, 1, true);
            this.SystemKey = (bool)_is.Read(this.SystemKey, 2, true);
        }
    }
}

/*
 * Jce-serialized message with pid, state and reason at tags 0, 1 and 2; WriteTo and ReadFrom must
 * use the same tag for each field.
 */
using Wup.Jce;
namespace VelreNex.MultiViewWatch
{
   public  sealed class StreamStateNotify :JceStruct
    {
        public long pid { get; set; }

        public int state { get; set; }

        public int reason { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.pid, 0);
            _os.Write(this.state, 1);
            _os.Write(this.reason, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional, so a missing tag keeps the property's current value.
            this.pid = _is.Read(this.pid, 0, false);
            this.state = _is.Read(this.state, 1, false);
            this.reason = _is.Read(this.reason, 2, false);
        }
    }
}

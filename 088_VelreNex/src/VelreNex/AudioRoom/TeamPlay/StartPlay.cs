/*
 * Wraps one nested StreamInfo as Jce tag 0; ReadFrom casts the generic Read result back, while
 * StreamInfo serializes its own fields.
 */
using Wup.Jce;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class StartPlay : JceStruct
    {
        public StreamInfo streamInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(streamInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            streamInfo = (StreamInfo)_is.Read(streamInfo, 0, false);
        }
    }
}

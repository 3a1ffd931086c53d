/*
 * Carries one StreamInfo nested as a JCE struct at tag 0. It starts null until set or read.
 */
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class StartPlay : JceStruct
    {
        public StreamInfo streamInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.streamInfo, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.streamInfo = (StreamInfo)_is.Read<StreamInfo>(this.streamInfo, 0, false);
        }
    }
}

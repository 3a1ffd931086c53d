/*
 * Carries a single message string as JCE tag 0, read as optional and written back under the same
 * tag.
 */
using Wup.Jce;

namespace VelreNex.DraroRia
{
    class AccompanyOrderStopNotice : JceStruct
    {
        public string Message { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            Message = _is.Read(Message, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Message, 0, true);
        }
    }
}

/*
 * Event name and description as two strings at tags 0 and 1, both empty by default.
 * WelritoEventWithParam keeps the same two tags and adds a map at tag 2.
 */
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoEvent : JceStruct
    {
        public string sEvent { get; set; } = "";

        public string sDesc { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sEvent = _is.Read(sEvent, 0, false);
            sDesc = _is.Read(sDesc, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sEvent, 0, false);
            _os.Write(sDesc, 1, false);
        }
    }
}

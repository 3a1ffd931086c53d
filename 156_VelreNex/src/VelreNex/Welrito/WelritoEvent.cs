/*
 * Carries an event name at tag 0 and a description at tag 1, both empty by default and read in the
 * same order they are written.
 */
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoEvent : JceStruct
    {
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

        public string sEvent { get; set; } = "";

        public string sDesc { get; set; } = "";
    }
}

/*
 * Adds a string-to-string parameter map at tag 2 to the event name and description at tags 0 and
 * 1; unlike the strings, the map starts null.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoEventWithParam : JceStruct
    {
        public string sEvent { get; set; } = "";

        public string sDesc { get; set; } = "";

        public Dictionary<string, string> vEventParams { get; set; } = null;

        public override void ReadFrom(JceInputStream _is)
        {
            sEvent = _is.Read(sEvent, 0, false);
            sDesc = _is.Read(sDesc, 1, false);
            // The map comes back as object and is cast to its dictionary type.
            vEventParams = (Dictionary<string, string>) _is.Read(vEventParams, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sEvent, 0, false);
            _os.Write(sDesc, 1, false);
            _os.Write(vEventParams, 2);
        }
    }
}

/*
 * Repeats the WelritoEvent layout, with the event name and description at tags 0 and 1, and adds a
 * string-to-string parameter map at tag 2.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoEventWithParam : JceStruct
    {
        public string sEvent { get; set; } = "";

        public string sDesc { get; set; } = "";

        /// <summary>
        /// Not initialized, so it is null on a fresh instance until ReadFrom runs or a caller
        /// assigns it.
        /// </summary>
        public Dictionary<string, string> vEventParams { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sEvent = _is.Read(sEvent, 0, false);
            sDesc = _is.Read(sDesc, 1, false);

            vEventParams = (Dictionary<string, string>)_is.Read(vEventParams, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sEvent, 0, false);
            _os.Write(sDesc, 1, false);
            _os.Write((IDictionary)vEventParams, 2);
        }
    }
}

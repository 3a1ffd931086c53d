/*
 * Defines three Jce event message structs. The first holds an event name and description, the
 * second adds a string-to-string parameter map at tag 2, and the third carries an int type with a
 * byte list. All fields are optional on read, and each WriteTo uses exactly the tags its ReadFrom
 * reads.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoEvent : JceStruct
    {
        public string sEvent { get; set; } = "";
        public string sDesc { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            this.sEvent = _is.Read(sEvent, 0, false);
            this.sDesc = _is.Read(sDesc, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sEvent, 0, true);
            _os.Write(this.sDesc, 1, true);
        }
    }

    public class WelritoEventWithParam : JceStruct
    {
        public string sEvent { get; set; } = "";
        public string sDesc { get; set; } = "";
        /// <summary>
        /// This map has no initializer, so it is null until it is read or assigned.
        /// </summary>
        public Dictionary<string, string> vEventParams { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sEvent = _is.Read(sEvent, 0, false);
            this.sDesc = _is.Read(sDesc, 1, false);
            this.vEventParams = (Dictionary<string, string>)(object)_is.Read(vEventParams, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sEvent, 0, true);
            _os.Write(this.sDesc, 1, true);
            _os.Write(this.vEventParams, 2);
        }
    }

    public class WelritoMsg : JceStruct
    {
        public int iMsgType { get; set; }
        /// <summary>
        /// The byte list has no initializer and stays null until it is read or set. Nothing in this
        /// struct interprets it according to iMsgType.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iMsgType = _is.Read(iMsgType, 0, false);
            this.vData = (List<byte>)(object)_is.Read(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iMsgType, 0);
            _os.Write(this.vData, 1);
        }
    }
}

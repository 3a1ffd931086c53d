/*
 * Serializes ad video task data as a Jce struct with tags 0 to 6 in the order the properties are
 * declared. TreasureBoxAdvMsg embeds it as its tag 0.
 */
using System;
using System.Collections.Generic;

namespace VelreNex.TeldaTix
{
    public class AdVideoInfo : Wup.Jce.JceStruct
    {
        public Int64 lUid { get; set; } = 0;

        /// <summary>
        /// iMode defaults to 5 and keeps that value when tag 1 is missing from the input.
        /// </summary>
        public int iMode { get; set; } = 5;

        public string sTaskId { get; set; } = "";

        public int iCode { get; set; }

        public int iLucky { get; set; }

        /// <summary>
        /// mExArgs and Bytes start as null; Bytes travels as a raw byte array under tag 6.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mExArgs { get; set; }
        public byte[] Bytes { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iMode = _is.Read(this.iMode, 1, false);
            this.sTaskId = _is.Read(this.sTaskId, 2, false);
            this.iCode = _is.Read(this.iCode, 3, false);
            this.iLucky = _is.Read(this.iLucky, 4, false);
            this.mExArgs = (System.Collections.Generic.Dictionary<string, string>)_is.Read(this.mExArgs, 5, false);
            Bytes = _is.Read(Bytes, 6, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2);
            _os.Write(this.iCode, 3);
            _os.Write(this.iLucky, 4);
            _os.Write(this.mExArgs, 5);
            _os.Write(Bytes, 6);
        }
    }
}

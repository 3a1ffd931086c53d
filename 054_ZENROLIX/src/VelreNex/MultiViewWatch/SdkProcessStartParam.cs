/*
 * Holds the startup settings passed as one Jce struct: log paths, app and user identity, a pipe
 * name, session and token data, a render mode and a list of StreamInfo entries. WriteTo emits each
 * property under a fixed tag from 0 to 14, and ReadFrom reads the same tags back. The two methods
 * must keep identical tag numbers, because the tag, not the property name, identifies a field on
 * the wire.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.MultiViewWatch
{
    public sealed class SdkProcessStartParam : JceStruct
    {
        public string logDir { get; set; } = "";
        public string logNamePrefix { get; set; } = "";
        public string internalSdkDir { get; set; } = "";
        public int appId { get; set; }
        public long uid { get; set; }
        public string pipeName { get; set; } = "";
        /// <summary>
        /// Every StreamInfo in this list travels inside tag 6 as one list, with each entry encoded
        /// through its own Jce struct methods.
        /// </summary>
        public List<StreamInfo> streamList { get; set; } = new List<StreamInfo>();
        public string ua { get; set; } = "";
        public string appSrc { get; set; } = "";
        public int runEnv { get; set; }
        public long sid { get; set; }
        public string token { get; set; } = "";
        public int tokenType { get; set; }
        public string guid { get; set; } = "";
        /// <summary>
        /// ReadFrom passes the current value as the fallback, so a new instance that reads a stream
        /// without tag 14 keeps this 1.
        /// </summary>
        public int renderMode { get; set; } = 1;

        /// <summary>
        /// Tags rise from 0 to 14 in declaration order; renumbering or reusing a tag breaks any
        /// peer that still uses the old layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.logDir, 0, false);
            _os.Write(this.logNamePrefix, 1, false);
            _os.Write(this.internalSdkDir, 2, false);
            _os.Write(this.appId, 3);
            _os.Write(this.uid, 4);
            _os.Write(this.pipeName, 5, false);
            _os.Write(this.streamList, 6);
            _os.Write(this.ua, 7, false);
            _os.Write(this.appSrc, 8, false);
            _os.Write(this.runEnv, 9);
            _os.Write(this.sid, 10);
            _os.Write(this.token, 11, false);
            _os.Write(this.tokenType, 12);
            _os.Write(this.guid, 13, false);
            _os.Write(this.renderMode, 14);
        }

        /// <summary>
        /// Every tag is read as not required, so an absent field keeps the value already on the
        /// object instead of failing the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.logDir = _is.Read(this.logDir, 0, false);
            this.logNamePrefix = _is.Read(this.logNamePrefix, 1, false);
            this.internalSdkDir = _is.Read(this.internalSdkDir, 2, false);
            this.appId = _is.Read(this.appId, 3, false);
            this.uid = _is.Read(this.uid, 4, false);
            this.pipeName = _is.Read(this.pipeName, 5, false);
            // The generic list read is cast back to the list type, and the existing list serves as
            // the fallback when tag 6 is missing.
            this.streamList = (List<StreamInfo>)_is.Read<List<StreamInfo>>(this.streamList, 6, false);
            this.ua = _is.Read(this.ua, 7, false);
            this.appSrc = _is.Read(this.appSrc, 8, false);
            this.runEnv = _is.Read(this.runEnv, 9, false);
            this.sid = _is.Read(this.sid, 10, false);
            this.token = _is.Read(this.token, 11, false);
            this.tokenType = _is.Read(this.tokenType, 12, false);
            this.guid = _is.Read(this.guid, 13, false);
            this.renderMode = _is.Read(this.renderMode, 14, false);
        }
    }
}

/*
 * Bundles four strings, two numbers and a list of StreamInfo into one Jce struct under tags 0
 * through 6. WriteTo and ReadFrom walk the same tags in the same order, so both must change
 * together.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace VelreNex.AudioRoom.TeamPlay
{
    public sealed class SdkProcessStartParam : JceStruct
    {
        /// <summary>
        /// The string properties start as empty strings rather than null, so a fresh instance has
        /// defined values for tags 0, 1, 2 and 5.
        /// </summary>
        public string logDir { get; set; } = "";

        public string logNamePrefix { get; set; } = "";

        public string internalSdkDir { get; set; } = "";

        public int appId { get; set; }

        public long uid { get; set; }

        public string pipeName { get; set; } = "";

        public List<StreamInfo> streamList { get; set; } = new List<StreamInfo>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(logDir, 0, false);
            _os.Write(logNamePrefix, 1, false);
            _os.Write(internalSdkDir, 2, false);
            _os.Write(appId, 3);
            _os.Write(uid, 4);
            _os.Write(pipeName, 5, false);
            _os.Write(streamList, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            logDir = _is.Read(logDir, 0, false);
            logNamePrefix = _is.Read(logNamePrefix, 1, false);
            internalSdkDir = _is.Read(internalSdkDir, 2, false);
            appId = _is.Read(appId, 3, false);
            uid = _is.Read(uid, 4, false);
            pipeName = _is.Read(pipeName, 5, false);
            // The generic Read returns the list untyped, hence the cast; the already initialized
            // list is the value handed to Read.
            streamList = (List<StreamInfo>)_is.Read(streamList, 6, false);
        }
    }
}

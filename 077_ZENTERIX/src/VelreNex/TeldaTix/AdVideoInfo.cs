/*
 * Describes an ad video task as a Jce struct: user id, mode, task id, code, luck value, extra
 * string arguments and a raw byte payload on tags 0 to 6, read and written in tag order.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class AdVideoInfo : JceStruct
    {
        public int iMode { get; set; } = 5;
        public string sTaskId { get; set; } = "";
        public long lUid { get; set; }
        public int iCode { get; set; }
        public int iLucky { get; set; }
        public Dictionary<string, string> mExArgs { get; set; }
        public byte[] Bytes { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            // The tag order differs from the property order above: lUid is tag 0 and iMode is tag
            // 1, so a new field needs the next free tag, 7.
            lUid = _is.Read(lUid, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iCode = _is.Read(iCode, 3, false);
            iLucky = _is.Read(iLucky, 4, false);
            mExArgs = (Dictionary<string, string>)_is.Read(mExArgs, 5, false);
            Bytes = _is.Read(Bytes, 6, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2);
            _os.Write(iCode, 3);
            _os.Write(iLucky, 4);
            _os.Write(mExArgs, 5);
            _os.Write(Bytes, 6);
        }
    }
}

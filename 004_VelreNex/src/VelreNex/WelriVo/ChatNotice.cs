/*
 * Defines three Jce structs, each holding one field at tag 0: a long pid for the TV panel, and an
 * int type shared by a request and its response. Each reads its tag as optional, keeping the
 * current value when the tag is missing.
 */
using VelreNex;
using Wup.Jce;
using Newtonsoft.Json;
using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace VelreNex.WelriVo
{
    public class ShowTVPanel : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
        }

        public long lPid { get; set; }
    }

    /// <summary>
    /// NoviceGuideShowReq and NoviceGuideShowRsp have identical layouts, one int at tag 0. Bytes
    /// written by either one read correctly into the other.
    /// </summary>
    public sealed class NoviceGuideShowReq : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
        }

        public int iType { get; set; }
    }

    public sealed class NoviceGuideShowRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
        }

        public int iType { get; set; }
    }
}

/*
 * Response message with a list of share entries under Jce tag 0 and a text message under tag 1,
 * written and read in the tagged format.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class GetLiveShareInfoBatchRsp : JceStruct
    {
        public List<LiveShareInfo> vInfos
        {
            get;
            set;
        }
        // The server's message on a refused share (tag 1, as the older page's copy reads it).
        public string sMessage { get; set; } = "";
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)vInfos, 0);
            _os.Write(sMessage, 1);
        }

        /// <summary>
        /// Both tags are read as optional, so a response without tag 1 leaves sMessage at its empty
        /// default on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vInfos = (List<LiveShareInfo>)_is.Read<List<LiveShareInfo>>(vInfos, 0, false);
            sMessage = _is.Read(sMessage, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<LiveShareInfo>(vInfos, "vInfos");
        }

    }

}

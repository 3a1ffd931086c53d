/*
 * Request carrying a message report as three nested structs under Jce tags 0, 1 and 2: the UserId,
 * the RMessageScene locating the message, and the RMessageBase holding sender and text. WriteTo,
 * ReadFrom and Display each walk the structs in that tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 【备注】：
    /// AdminoRhino微服务提供的接入接口，包括：WUP(tars)接口、CP接口(http)。
    ///
    public sealed class ReportMessageReq : JceStruct
    {
        ///
        /// 【备注】：
        /// 基础参数,App方已接入SendMessageReq。
        ///
        public UserId tId { get; set; }

        ///
        /// 【备注】：
        /// 基础参数，App方已接入SendMessageReq。
        ///
        public RMessageScene tScene { get; set; }

        ///
        /// 【备注】：
        /// 基础参数，App方已接入SendMessageReq。
        ///
        public RMessageBase tMessage { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // All three parts are auto-properties left null until set. Each cast selects the
            // JceStruct overload of Write.
            _os.Write((JceStruct)tId, 0);
            _os.Write((JceStruct)tScene, 1);
            _os.Write((JceStruct)tMessage, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The nested reads are optional, so a report missing one part leaves that property as
            // it was, null on a new object.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            tScene = (RMessageScene)_is.Read<RMessageScene>(tScene, 1, false);
            tMessage = (RMessageBase)_is.Read<RMessageBase>(tMessage, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.tScene, "tScene");
            _ds.Display(this.tMessage, "tMessage");
        }
    }
}

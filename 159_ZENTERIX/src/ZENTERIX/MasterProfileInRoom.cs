/*
 * Defines a request and a response as JCE structs. The request carries a nested UserId and a
 * presenter uid, and the response carries a list of AccompanyMasterProfile. Each one writes, reads
 * and prints its fields under fixed tags.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MasterProfileInRoomReq : JceStruct
    {
        public UserId tId { get; set; }
        public long lPresenterUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast selects the struct overload of Write for the nested UserId.
            _os.Write((JceStruct)tId, 0);
            _os.Write(lPresenterUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(tId, "tId");
            displayer.Display(lPresenterUid, "lPresenterUid");
        }
    }

    public sealed class MasterProfileInRoomRsp : JceStruct
    {
        /// <summary>
        /// Has no initializer, so it stays null until it is read from a stream or assigned.
        /// </summary>
        public List<AccompanyMasterProfile> vMaster { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object routes the list through the general Write overload.
            _os.Write((object)vMaster, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vMaster = (List<AccompanyMasterProfile>)_is.Read<List<AccompanyMasterProfile>>(vMaster, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var displayer = new JceDisplayer(_os, _level);
            displayer.Display<AccompanyMasterProfile>(vMaster, "vMaster");
        }
    }
}

using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

// The voco_ui servant's structs the agent calls (getPresenterRoomList, getPresenterRoom). Their IDL is
// not in the code: the tags follow the order of the members the callers use.
namespace VOCO
{
    public sealed class GetPresenterRoomListReq : JceStruct
    {
        public UserId tId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
        }
    }

    public sealed class GetPresenterRoomListRsp : JceStruct
    {
        public List<RoomDetailInfo> vRoomInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((object)this.vRoomInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.vRoomInfo = (List<RoomDetailInfo>)_is.Read<List<RoomDetailInfo>>(this.vRoomInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vRoomInfo, "vRoomInfo");
        }
    }

    public sealed class RoomDetailInfo : JceStruct
    {
        public RoomBaseInfo tBaseInfo { get; set; } = new RoomBaseInfo();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tBaseInfo, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tBaseInfo = (RoomBaseInfo)_is.Read<RoomBaseInfo>(this.tBaseInfo, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tBaseInfo, "tBaseInfo");
        }
    }

    public sealed class RoomBaseInfo : JceStruct
    {
        public long lRoomId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lRoomId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lRoomId = _is.Read(this.lRoomId, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lRoomId, "lRoomId");
        }
    }

    public sealed class GetPresenterRoomReq : JceStruct
    {
        public UserId tId { get; set; }
        public long lPid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }
    }

    public sealed class GetPresenterRoomRsp : JceStruct
    {
        public long lRoomId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lRoomId, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.lRoomId = _is.Read(this.lRoomId, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lRoomId, "lRoomId");
        }
    }
}

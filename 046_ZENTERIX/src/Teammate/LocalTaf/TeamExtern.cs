// The team room's own protocol, which no part holds: written as the room code reads and writes it.
// Tags follow member order (the code gives none); enum values are numbered as the callers imply, else from 0.
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace TeamExtern
{
    public enum RoomExternDataUri_const
    {
        kMaixuUser_URI = 0,
        kMovie_URI = 1,
        kSecAdminExitRoom_URI = 2,
    }

    public sealed class TafExtern : JceStruct
    {
        public string strGuid { get; set; } = "";
        public long lUri { get; set; }
        public string strExternData { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(strGuid, 0);
            _os.Write(lUri, 1);
            _os.Write(strExternData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            strGuid = _is.Read(strGuid, 0, false);
            lUri = _is.Read(lUri, 1, false);
            strExternData = _is.Read(strExternData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(strGuid, "strGuid");
            _ds.Display(lUri, "lUri");
            _ds.Display(strExternData, "strExternData");
        }
    }

    public sealed class TafExternList : JceStruct
    {
        public List<TafExtern> vExternDataList { get; set; } = new List<TafExtern>();
        public string strGuid { get; set; } = "";
        public int iUpdateClick { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vExternDataList, 0);
            _os.Write(strGuid, 1);
            _os.Write(iUpdateClick, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vExternDataList = (List<TafExtern>)_is.Read<List<TafExtern>>(vExternDataList, 0, false);
            strGuid = _is.Read(strGuid, 1, false);
            iUpdateClick = _is.Read(iUpdateClick, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vExternDataList, "vExternDataList");
            _ds.Display(strGuid, "strGuid");
            _ds.Display(iUpdateClick, "iUpdateClick");
        }
    }

    public sealed class TafReqToMaixu : JceStruct
    {
        public long lUid { get; set; }
        public int iSeatState { get; set; }
        public int iJurisdiction { get; set; }
        public bool bForbid { get; set; }
        public int iIndex { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iSeatState, 1);
            _os.Write(iJurisdiction, 2);
            _os.Write(bForbid, 3);
            _os.Write(iIndex, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iSeatState = _is.Read(iSeatState, 1, false);
            iJurisdiction = _is.Read(iJurisdiction, 2, false);
            bForbid = _is.Read(bForbid, 3, false);
            iIndex = _is.Read(iIndex, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iSeatState, "iSeatState");
            _ds.Display(iJurisdiction, "iJurisdiction");
            _ds.Display(bForbid, "bForbid");
            _ds.Display(iIndex, "iIndex");
        }
    }

    public sealed class TafLeaveMaixu : JceStruct
    {
        public long lUid { get; set; }
        public long lTUid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lTUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lTUid = _is.Read(lTUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lTUid, "lTUid");
        }
    }

    public sealed class SecMovie : JceStruct
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
        }
    }

    public sealed class SecForbidSpeak : JceStruct
    {
        public long lRoomId { get; set; }
        public long lUid { get; set; }
        public bool bForbid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lRoomId, 0);
            _os.Write(lUid, 1);
            _os.Write(bForbid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lRoomId = _is.Read(lRoomId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            bForbid = _is.Read(bForbid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(lUid, "lUid");
            _ds.Display(bForbid, "bForbid");
        }
    }
}

namespace TafExtern
{
    public enum UserJurisdiction
    {
        Nomal = 0,
        Admin = 1,
    }

    public sealed class RoomExternDataMaixuUser : JceStruct
    {
        public int iIndex { get; set; }
        public long lUid { get; set; }
        public int iJurisdiction { get; set; }
        public string sNick { get; set; } = "";
        public int iSeatState { get; set; }
        public string sStreamName { get; set; } = "";
        public string sHeaderUrl { get; set; } = "";
        public bool bForbid { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iIndex, 0);
            _os.Write(lUid, 1);
            _os.Write(iJurisdiction, 2);
            _os.Write(sNick, 3);
            _os.Write(iSeatState, 4);
            _os.Write(sStreamName, 5);
            _os.Write(sHeaderUrl, 6);
            _os.Write(bForbid, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iIndex = _is.Read(iIndex, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iJurisdiction = _is.Read(iJurisdiction, 2, false);
            sNick = _is.Read(sNick, 3, false);
            iSeatState = _is.Read(iSeatState, 4, false);
            sStreamName = _is.Read(sStreamName, 5, false);
            sHeaderUrl = _is.Read(sHeaderUrl, 6, false);
            bForbid = _is.Read(bForbid, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iIndex, "iIndex");
            _ds.Display(lUid, "lUid");
            _ds.Display(iJurisdiction, "iJurisdiction");
            _ds.Display(sNick, "sNick");
            _ds.Display(iSeatState, "iSeatState");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(sHeaderUrl, "sHeaderUrl");
            _ds.Display(bForbid, "bForbid");
        }
    }

    public sealed class RoomExternDataMaixuUserList : JceStruct
    {
        public List<RoomExternDataMaixuUser> vUsers { get; set; } = new List<RoomExternDataMaixuUser>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vUsers, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vUsers = (List<RoomExternDataMaixuUser>)_is.Read<List<RoomExternDataMaixuUser>>(vUsers, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vUsers, "vUsers");
        }
    }
}

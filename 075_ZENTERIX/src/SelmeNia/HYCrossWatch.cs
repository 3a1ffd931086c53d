/*
 * Defines the Jce-serialized structs that cross between processes. CrossMessage is an envelope
 * holding an integer uri and a byte payload, and the other types are standalone structs serialized
 * the same way. Each type overrides WriteTo and ReadFrom and gives every field a fixed numeric
 * tag; sender and receiver must agree on each tag and on the field type behind it. ReadFrom passes
 * each field's current value as the fallback, so a tag missing from the stream leaves the field as
 * it was. On a new object that is the property initializer, or the type default where there is
 * none.
 */
using System.Collections.Generic;

namespace SelmeNia
{
    /// <summary>
    /// The envelope carried by the pipe server's channels: iUri at tag 0, vData at tag 1.
    /// </summary>
    public class CrossMessage : Wup.Jce.JceStruct
    {
        public int iUri
        {
            get;
            set;
        }

        public List<byte> vData
        {
            get;
            set;
        }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iUri = _is.Read(iUri, 0, require: false);
            // vData has no initializer, so on a new object it stays null when tag 1 is absent.
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 1, require: false);
        }

        /// <summary>
        /// Tags are written in ascending order, the same order ReadFrom reads them back.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(vData, 1);
        }
    }
}
namespace SelmeNia.CrossMsg
{
    /// <summary>
    /// Holds one int code at tag 0; when the tag is missing, a new object reads it as 0.
    /// </summary>
    public class CrossAppExit : Wup.Jce.JceStruct
    {
        public int iCode
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }
    }
    /// <summary>
    /// The same one-field layout as CrossAppExit, with SkinType at tag 0.
    /// </summary>
    public class CrossEventSkin : Wup.Jce.JceStruct
    {
        public int SkinType
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            SkinType = _is.Read(SkinType, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(SkinType, 0);
        }
    }

    /// <summary>
    /// Holds one string at tag 0, written with require: true; sData has no initializer and starts
    /// as null until it is set or read.
    /// </summary>
    class CrossWelrito : Wup.Jce.JceStruct
    {
        public string sData
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sData = _is.Read(sData, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sData, 0, require: true);
        }
    }
    /// <summary>
    /// Both strings start as "" rather than null, and bInsert starts as false; the fields use tags
    /// 0, 1 and 2 in declaration order.
    /// </summary>
    class CrossWelritoHeartKey : Wup.Jce.JceStruct
    {
        public string sKey { get; set; } = "";


        public string sValue { get; set; } = "";


        public bool bInsert { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sKey = _is.Read(sKey, 0, require: false);
            sValue = _is.Read(sValue, 1, require: false);
            bInsert = _is.Read(bInsert, 2, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sKey, 0, require: true);
            _os.Write(sValue, 1, require: true);
            _os.Write(bInsert, 2);
        }
    }
    /// <summary>
    /// Holds one int mode at tag 0.
    /// </summary>
    public class CrossLiveWatchMode : Wup.Jce.JceStruct
    {
        public int iMode
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iMode = _is.Read(iMode, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iMode, 0);
        }
    }



    /// <summary>
    /// lUid is a 64-bit value at tag 0; sOnceToken sits at tag 1, has no initializer, and is
    /// written with require: true.
    /// </summary>
    public class CrossLoginToken : Wup.Jce.JceStruct
    {
        public long lUid
        {
            get;
            set;
        }

        public string sOnceToken
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, require: false);
            sOnceToken = _is.Read(sOnceToken, 1, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sOnceToken, 1, require: true);
        }
    }
    /// <summary>
    /// Holds the byte list at tag 0, unlike CrossMessage, where the bytes sit at tag 1, so the two
    /// cannot be read as each other.
    /// </summary>
    class CrossMetric : Wup.Jce.JceStruct
    {
        public List<byte> vData
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(vData, 0);
        }
    }
    /// <summary>
    /// Like CrossMessage, but the uri here is a string at tag 0 instead of an int.
    /// </summary>
    public class CrossMsgBus : Wup.Jce.JceStruct
    {
        public string sUri
        {
            get;
            set;
        }

        public List<byte> vData
        {
            get;
            set;
        }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sUri = _is.Read(sUri, 0, require: false);
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 1, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sUri, 0, require: true);
            _os.Write(vData, 1);
        }
    }

    /// <summary>
    /// Holds three fields at tags 0 to 2; both handles are 64-bit longs.
    /// </summary>
    class CrossReady : Wup.Jce.JceStruct
    {
        public int iCode
        {
            get;
            set;
        }

        public long lHandle
        {
            get;
            set;
        }

        public long lTopHandle
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, require: false);
            lHandle = _is.Read(lHandle, 1, require: false);
            lTopHandle = _is.Read(lTopHandle, 2, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write(lHandle, 1);
            _os.Write(lTopHandle, 2);
        }
    }
    /// <summary>
    /// bReg starts true. For example, a stream that carries only tags 0 to 3 leaves bReg true after
    /// ReadFrom on a new object, not false.
    /// </summary>
    public class CrossRegGroupReq : Wup.Jce.JceStruct
    {
        public int iReqId
        {
            get;
            set;
        }

        public int iType
        {
            get;
            set;
        }

        public long lPid
        {
            get;
            set;
        }

        public List<string> vGroups
        {

            get;
            set;
        }

        public bool bReg { get; set; } = true;


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, require: false);
            iType = _is.Read(iType, 1, require: false);
            lPid = _is.Read(lPid, 2, require: false);
            // The group list is a list of strings at tag 3 and starts as null on a new object when
            // the tag is absent.
            vGroups = _is.Read<List<string>>(vGroups, 3, require: false);
            bReg = _is.Read(bReg, 4, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iType, 1);
            _os.Write(lPid, 2);
            _os.Write(vGroups, 3);
            _os.Write(bReg, 4);
        }
    }
    /// <summary>
    /// Uses the same iReqId at tag 0 as CrossRegGroupReq, then iSuccess as an int at tag 1 and an
    /// optional byte payload at tag 2.
    /// </summary>
    public class CrossRegGroupRsp : Wup.Jce.JceStruct
    {
        public int iReqId
        {
            get;
            set;
        }

        public int iSuccess
        {
            get;
            set;
        }

        public List<byte> vData
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iReqId = _is.Read(iReqId, 0, require: false);
            iSuccess = _is.Read(iSuccess, 1, require: false);
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 2, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iReqId, 0);
            _os.Write(iSuccess, 1);
            _os.Write(vData, 2);
        }
    }

    /// <summary>
    /// Holds the owner window handle as a native-sized nint and carries it as tag 0.
    /// </summary>
    public class CrossShowLogin : Wup.Jce.JceStruct
	{
		public nint ownerWindow { get; set; } = (nint)0;


		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			int num = 0;
			// Unlike the other structs, the fallback here is the local 0 and not the current
			// value, so a missing tag always gives a zero handle. The value is read as an int and
			// then widened to nint.
			ownerWindow = new nint(_is.Read(num, 0, require: false));
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			// ToInt64 writes the handle as a 64-bit value whatever the process bitness.
			_os.Write(ownerWindow.ToInt64(), 0);
		}
	}
    /// <summary>
    /// Holds seven fields at tags 0 to 6 in declaration order; the two strings start as "" and are
    /// written with require: true.
    /// </summary>
    public class CrossStartArgs : Wup.Jce.JceStruct
    {
        public int iProcessId
        {
            get;
            set;
        }

        public bool bDevEnv
        {
            get;
            set;
        }

        public bool bUseSoftwareRenderMode
        {
            get;
            set;
        }

        public int iSkinType
        {
            get;
            set;
        }

        public string sChannel { get; set; } = "";


        public string sGuid { get; set; } = "";


        public long lMainHandle
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iProcessId = _is.Read(iProcessId, 0, require: false);
            bDevEnv = _is.Read(bDevEnv, 1, require: false);
            bUseSoftwareRenderMode = _is.Read(bUseSoftwareRenderMode, 2, require: false);
            iSkinType = _is.Read(iSkinType, 3, require: false);
            sChannel = _is.Read(sChannel, 4, require: false);
            sGuid = _is.Read(sGuid, 5, require: false);
            lMainHandle = _is.Read(lMainHandle, 6, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iProcessId, 0);
            _os.Write(bDevEnv, 1);
            _os.Write(bUseSoftwareRenderMode, 2);
            _os.Write(iSkinType, 3);
            _os.Write(sChannel, 4, require: true);
            _os.Write(sGuid, 5, require: true);
            _os.Write(lMainHandle, 6);
        }
    }
    /// <summary>
    /// sGuid has no initializer, so it is null until it is set or read from tag 0.
    /// </summary>
    class CrossUpdateGuid : Wup.Jce.JceStruct
    {
        public string sGuid
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sGuid, 0, require: true);
        }
    }
    /// <summary>
    /// Holds five fields at tags 0 to 4. The wire format uses only the tag numbers, so renaming a
    /// property such as bEixtRoom changes its callers but not the encoding.
    /// </summary>
    public class CrossWatch : Wup.Jce.JceStruct
    {
        public long lPid
        {
            get;
            set;
        }

        public bool bEnter
        {
            get;
            set;
        }

        public List<byte> vData
        {
            get;
            set;
        }

        public bool bEixtRoom
        {
            get;
            set;
        }

        public int iClientWndState
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, require: false);
            bEnter = _is.Read(bEnter, 1, require: false);
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 2, require: false);
            bEixtRoom = _is.Read(bEixtRoom, 3, require: false);
            iClientWndState = _is.Read(iClientWndState, 4, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(bEnter, 1);
            _os.Write(vData, 2);
            _os.Write(bEixtRoom, 3);
            _os.Write(iClientWndState, 4);
        }
    }
    /// <summary>
    /// Holds one bool at tag 0; it reads as false when the tag is missing from a new object.
    /// </summary>
    public class CrossWndMsg : Wup.Jce.JceStruct
    {
        public bool bVisibled
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bVisibled = _is.Read(bVisibled, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bVisibled, 0);
        }
    }
    /// <summary>
    /// Holds one int window state at tag 0, the same layout as CrossWndMsg but with an int.
    /// </summary>
    public class CrossWndState : Wup.Jce.JceStruct
    {
        public int iWndState
        {
            get;
            set;
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iWndState = _is.Read(iWndState, 0, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iWndState, 0);
        }
    }
    /// <summary>
    /// iUri is a long here but an int in CrossMessage, so each struct must be decoded with its own
    /// type.
    /// </summary>
    public class PushMessage : Wup.Jce.JceStruct
    {
        public long iUri
        {
            get;
            set;
        }

        public long iMsgId
        {
            get;
            set;
        }

        public List<byte> vData
        {
            get;
            set;
        }


        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iUri = _is.Read(iUri, 0, require: false);
            iMsgId = _is.Read(iMsgId, 1, require: false);
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 2, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(iMsgId, 1);
            _os.Write(vData, 2);
        }
    }
}
namespace SelmeNia.CrossAdvertise
{
    /// <summary>
    /// MsgBusName starts as "" and is written with require: true at tag 0; vData is at tag 1 and
    /// starts as null.
    /// </summary>
    public class CrossAdvMsgBus : Wup.Jce.JceStruct
    {
        public string MsgBusName { get; set; } = "";


        public List<byte> vData
        {
            get;
            set;
        }

        /// <summary>
        /// 接收方进程
        /// </summary>
        public int MsgProcessName { get; set; } = 2;


        /// <summary>
        /// When tag 2 is absent, MsgProcessName keeps its initializer value of 2 on a new object
        /// instead of dropping to 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            MsgBusName = _is.Read(MsgBusName, 0, require: false);
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 1, require: false);
            MsgProcessName = _is.Read(MsgProcessName, 2, require: false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(MsgBusName, 0, require: true);
            _os.Write(vData, 1);
            _os.Write(MsgProcessName, 2);
        }
    }
}

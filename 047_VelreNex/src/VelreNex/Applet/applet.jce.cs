/*
 * Defines Jce message types for applets and controls. They cover opening an applet, pipe
 * readiness, a generic RPC envelope, control and shared-memory lifecycle, input events, layout,
 * and a few user and video request records. Each type maps its properties to fixed numeric tags;
 * WriteTo emits them in tag order and ReadFrom reads them back by tag. A Read with false is
 * optional and falls back to the value passed in, usually the current property value; true makes
 * the tag required. Tags are the wire contract with the peer, so renumbering one breaks messages
 * in both directions.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet;

public class OpenApplet : JceStruct
{
    public string extUuid { get; set; } = "";
    public IntPtr ownerWindow { get; set; }
    public string arguments { get; set; } = "";
    public string activatedParam { get; set; } = "";

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(extUuid, 0, true);
        // The window handle travels as a 32-bit int. IntPtr.ToInt32 throws OverflowException for a
        // handle value outside the int range.
        _os.Write(ownerWindow.ToInt32(), 1);
        _os.Write(arguments, 2, true);
        _os.Write(activatedParam, 3, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        extUuid = _is.Read(extUuid, 0, false);
        int temp = 0;
        // Tag 1 is required here, so a message without a window handle fails to read. A temporary
        // int is passed because the Read overload is chosen by the type of its default argument.
        ownerWindow = new IntPtr(_is.Read(temp, 1, true));
        arguments = _is.Read(arguments, 2, false);
        activatedParam = _is.Read(activatedParam, 3, false);
    }
}

public class PipeReady : JceStruct
{
    public string sType { get; set; }

    /// <summary>
    /// This read is optional, so an empty PipeReady message leaves sType unchanged, which is null
    /// on a new instance because it has no initialiser.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        sType = _is.Read(sType, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sType, 0, true);
    }
}

/// <summary>
/// sGuid and vData have no initialisers and stay null until they are assigned or read.
/// </summary>
public class RpcControlMsg : JceStruct
{
    public string sGuid { get; set; }
    public long lInternalId { get; set; }
    public int iMsgType { get; set; }
    public List<byte> vData { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        sGuid = _is.Read(sGuid, 0, false);
        lInternalId = (long)_is.Read(lInternalId, 1, false);
        iMsgType = _is.Read(iMsgType, 2, false);
        // The cast is needed because this Read overload does not return List<byte> directly. A
        // message without tag 3 leaves vData as it was passed in.
        vData = (List<byte>)_is.Read(vData, 3, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sGuid, 0, true);
        _os.Write(lInternalId, 1);
        _os.Write(iMsgType, 2);
        _os.Write(vData, 3);
    }
}

public class CreateControlArgs : JceStruct
{
    /// <summary>
    /// Defaults to 1, so reading a message without tag 0 into a new instance gives type 1, not 0.
    /// </summary>
    public int iType { get; set; } = 1;
    public int iLayer { get; set; }
    public int iLevel { get; set; }
    public string innerGuid { get; set; } = "";
    public bool isCefSharp { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iType = _is.Read(iType, 0, false);
        iLayer = _is.Read(iLayer, 1, false);
        iLevel = _is.Read(iLevel, 2, false);
        innerGuid = _is.Read(innerGuid, 3, false);
        isCefSharp = _is.Read(isCefSharp, 4, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iType, 0);
        _os.Write(iLayer, 1);
        _os.Write(iLevel, 2);
        _os.Write(innerGuid, 3, true);
        _os.Write(isCefSharp, 4);
    }
}

public class DestoryControlArgs : JceStruct
{
    public int iDestoryCode { get; set; }

    /// <summary>
    /// Tag 0 is optional, so an empty message leaves iDestoryCode at 0 on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iDestoryCode = _is.Read(iDestoryCode, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iDestoryCode, 0);
    }
}

public class CreateMMFArgs : JceStruct
{
    public string sMmfGuid { get; set; } = "";
    public bool bUseNewMmfShare { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        sMmfGuid = _is.Read(sMmfGuid, 0, false);
        // Unlike sMmfGuid, tag 1 is required on read, so a message without bUseNewMmfShare throws
        // instead of defaulting to false.
        bUseNewMmfShare = _is.Read(bUseNewMmfShare, 1, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sMmfGuid, 0, true);
        _os.Write(bUseNewMmfShare, 1);
    }
}

/// <summary>
/// Same single optional int at tag 0 as DestoryControlArgs; the two differ only by type.
/// </summary>
public class DestoryMMFArgs : JceStruct
{
    public int iDestoryCode { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iDestoryCode = _is.Read(iDestoryCode, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iDestoryCode, 0);
    }
}

public class ResizeEventArgs : JceStruct
{
    public int iWidth { get; set; }
    public int iHeight { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        // Both dimensions are required, so a message missing either tag fails to read.
        iWidth = _is.Read(iWidth, 0, true);
        iHeight = _is.Read(iHeight, 1, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iWidth, 0);
        _os.Write(iHeight, 1);
    }
}

public class CursorChangedArgs : JceStruct
{
    /// <summary>
    /// iCursorType is a public field, not a property, but it is serialised the same way under tag
    /// 0.
    /// </summary>
    public int iCursorType;

    public override void ReadFrom(JceInputStream _is)
    {
        iCursorType = _is.Read(iCursorType, 0, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCursorType, 0);
    }
}

public class RpcMouseEventArgs : JceStruct
{
    /// <summary>
    /// All four mouse fields are required on read; iMessage and iFlags are unsigned, while X and Y
    /// are signed.
    /// </summary>
    public uint iMessage { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public uint iFlags { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iMessage = _is.Read(iMessage, 0, true);
        X = _is.Read(X, 1, true);
        Y = _is.Read(Y, 2, true);
        iFlags = _is.Read(iFlags, 3, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iMessage, 0);
        _os.Write(X, 1);
        _os.Write(Y, 2);
        _os.Write(iFlags, 3);
    }
}

public class RpcMouseWheelEventArgs : JceStruct
{
    public int X { get; set; }
    public int Y { get; set; }
    public int iDelta { get; set; }
    public uint iFlags { get; set; }

    /// <summary>
    /// The wheel message starts its tags with the coordinates, while the button message puts
    /// iMessage at tag 0. Their layouts differ even though both carry X, Y and flags.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        X = _is.Read(X, 0, true);
        Y = _is.Read(Y, 1, true);
        iDelta = _is.Read(iDelta, 2, true);
        iFlags = _is.Read(iFlags, 3, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(X, 0);
        _os.Write(Y, 1);
        _os.Write(iDelta, 2);
        _os.Write(iFlags, 3);
    }
}

public class RpcKeyEventArgs : JceStruct
{
    public int iVirtualKey { get; set; }
    public uint iFlags { get; set; }
    public bool bSystemKey { get; set; }

    /// <summary>
    /// All three key fields are required, so a partial key message fails to read.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iVirtualKey = _is.Read(iVirtualKey, 0, true);
        iFlags = _is.Read(iFlags, 1, true);
        bSystemKey = _is.Read(bSystemKey, 2, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iVirtualKey, 0);
        _os.Write(iFlags, 1);
        _os.Write(bSystemKey, 2);
    }
}

public class KeyPressEventArgs : JceStruct
{
    /// <summary>
    /// sCode starts null. Because tag 0 is required, a successful read always replaces it.
    /// </summary>
    public string sCode { get; set; }
    public uint iFlags { get; set; }
    public bool bSystemKey { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        sCode = _is.Read(sCode, 0, true);
        iFlags = _is.Read(iFlags, 1, true);
        bSystemKey = _is.Read(bSystemKey, 2, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sCode, 0, true);
        _os.Write(iFlags, 1);
        _os.Write(bSystemKey, 2);
    }
}

public class SetLayoutArgs : JceStruct
{
    public bool visible { get; set; }
    public double x { get; set; }
    public double y { get; set; }
    public double width { get; set; }
    public double height { get; set; }
    public bool animate { get; set; }
    public int duration { get; set; }
    public double alpha { get; set; }

    /// <summary>
    /// All eight layout values are required, in tag order 0 to 7, matching WriteTo. A peer that
    /// sends fewer values makes the read fail.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        visible = _is.Read(visible, 0, true);
        x = _is.Read(x, 1, true);
        y = _is.Read(y, 2, true);
        width = _is.Read(width, 3, true);
        height = _is.Read(height, 4, true);
        animate = _is.Read(animate, 5, true);
        duration = _is.Read(duration, 6, true);
        alpha = _is.Read(alpha, 7, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(visible, 0);
        _os.Write(x, 1);
        _os.Write(y, 2);
        _os.Write(width, 3);
        _os.Write(height, 4);
        _os.Write(animate, 5);
        _os.Write(duration, 6);
        _os.Write(alpha, 7);
    }
}

/// <summary>
/// Same layout as ResizeEventArgs: two required ints at tags 0 and 1.
/// </summary>
public class OnLayoutChangeArgs : JceStruct
{
    public int iWidth { get; set; }
    public int iHeight { get; set; }

    public override void ReadFrom(JceInputStream _is)
    {
        iWidth = _is.Read(iWidth, 0, true);
        iHeight = _is.Read(iHeight, 1, true);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iWidth, 0);
        _os.Write(iHeight, 1);
    }
}

public class UserLevelInfo : JceStruct
{
    public long lCurrLevelExp { get; set; }
    public long lNextLevelExp { get; set; }
    public long lDailyIncExp { get; set; }
    public long lNext2LevelExp { get; set; }

    /// <summary>
    /// Unlike the input-event types, the user and video records read every tag as optional. Older
    /// or partial messages therefore leave fields at their current values.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lCurrLevelExp, 0);
        _os.Write(lNextLevelExp, 1);
        _os.Write(lDailyIncExp, 2);
        _os.Write(lNext2LevelExp, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
        lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
        lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
        lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
    }
}

public class UserNobleInfo : JceStruct
{
    public long lUid { get; set; }
    public long lPid { get; set; }
    public long lValidDate { get; set; }
    public string sNobleName { get; set; } = "";
    public int iNobleLevel { get; set; }
    public int iNoblePet { get; set; }
    public int iNobleStatus { get; set; }
    public int iNobleType { get; set; }
    public int iRemainDays { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lUid, 0);
        _os.Write(lPid, 1);
        _os.Write(lValidDate, 2);
        _os.Write(sNobleName, 3, true);
        _os.Write(iNobleLevel, 4);
        _os.Write(iNoblePet, 5);
        _os.Write(iNobleStatus, 6);
        _os.Write(iNobleType, 7);
        _os.Write(iRemainDays, 8);
    }

    /// <summary>
    /// Reads tags 0 to 8 in the same order WriteTo writes them. sNobleName keeps its empty default
    /// when tag 3 is absent.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lUid = _is.Read(lUid, 0, false);
        lPid = _is.Read(lPid, 1, false);
        lValidDate = _is.Read(lValidDate, 2, false);
        sNobleName = _is.Read(sNobleName, 3, false);
        iNobleLevel = _is.Read(iNobleLevel, 4, false);
        iNoblePet = _is.Read(iNoblePet, 5, false);
        iNobleStatus = _is.Read(iNobleStatus, 6, false);
        iNobleType = _is.Read(iNobleType, 7, false);
        iRemainDays = _is.Read(iRemainDays, 8, false);
    }
}

public class GetNextVedioReq : JceStruct
{
    public long lUId { get; set; }
    public int iMode { get; set; }
    public string sTaskId { get; set; } = "";
    public int iRound { get; set; }
    public int iRoundMax { get; set; }
    public string sADuuid { get; set; } = "";
    public string sReqType { get; set; } = "";

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lUId, 0);
        _os.Write(iMode, 1);
        _os.Write(sTaskId, 2, true);
        _os.Write(iRound, 3);
        _os.Write(iRoundMax, 4);
        _os.Write(sADuuid, 5, true);
        _os.Write(sReqType, 6, true);
    }

    /// <summary>
    /// All seven tags are optional, so a request without sReqType reads back on a new instance with
    /// it as an empty string.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lUId = _is.Read(lUId, 0, false);
        iMode = _is.Read(iMode, 1, false);
        sTaskId = _is.Read(sTaskId, 2, false);
        iRound = _is.Read(iRound, 3, false);
        iRoundMax = _is.Read(iRoundMax, 4, false);
        sADuuid = _is.Read(sADuuid, 5, false);
        sReqType = _is.Read(sReqType, 6, false);
    }
}

/*
 * Jce structs exchanged with an applet host: resize, cursor, mouse, wheel, key and key-press
 * events, layout changes, plus user level, noble and next-video request data. In each struct
 * WriteTo uses the same tag numbers that ReadFrom reads, and a peer must use those same numbers
 * for a field to land in the right property. The input-event, resize and layout structs read every
 * tag as required. CursorChangedArgs and the user and request structs read tags as optional and
 * keep current values for absent tags.
 */
using Wup.Jce;
namespace VelreNex.Applet
{ 
/// <summary>
/// Width and height travel as tags 0 and 1, and both must be present when read.
/// </summary>
public class ResizeEventArgs : JceStruct 
{
    public int iWidth { get; set; }
    public int iHeight { get; set; }
        
        
	      public override void ReadFrom(JceInputStream _is)
    {
      this.iWidth = ((int) _is.Read(this.iWidth, 0, true));
      this.iHeight = ((int) _is.Read(this.iHeight, 1, true));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iWidth, 0);
      _os.Write(this.iHeight, 1);
    }
}

/// <summary>
/// iCursorType is a public field rather than a property; it is read as optional and stays unchanged
/// if tag 0 is absent.
/// </summary>
public class CursorChangedArgs : JceStruct 
{
 
    public int iCursorType;
        
    public override void ReadFrom(JceInputStream _is)
    {
      this.iCursorType = ((int) _is.Read(this.iCursorType, 0, false));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iCursorType, 0);
    }
}

/// <summary>
/// Carries an unsigned message code, X and Y coordinates and unsigned flags in tags 0 to 3, all
/// required on read.
/// </summary>
public class RpcMouseEventArgs : JceStruct
{
	public uint iMessage { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
    public uint iFlags { get; set; }
		

   
    public override void ReadFrom(JceInputStream _is)
    {
      this.iMessage = ((uint) _is.Read(this.iMessage, 0, true));
      this.X = ((int) _is.Read(this.X, 1, true));
      this.Y = ((int) _is.Read(this.Y, 2, true));
      this.iFlags = ((uint) _is.Read(this.iFlags, 3, true));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iMessage, 0);
      _os.Write(this.X, 1);
      _os.Write(this.Y, 2);
      _os.Write(this.iFlags, 3);
    }
}

/// <summary>
/// Unlike RpcMouseEventArgs, the coordinates start at tag 0 and the signed delta sits at tag 2, so
/// the two layouts are not interchangeable.
/// </summary>
public class RpcMouseWheelEventArgs : JceStruct 
{
    public int X { get; set; }
    public int Y { get; set; }
    public int iDelta { get; set; }
    public uint iFlags { get; set; }
        

    public override void ReadFrom(JceInputStream _is)
    {
      this.X = ((int) _is.Read(this.X, 0, true));
      this.Y = ((int) _is.Read(this.Y, 1, true));
      this.iDelta = ((int) _is.Read(this.iDelta, 2, true));
      this.iFlags = ((uint) _is.Read(this.iFlags, 3, true));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.X, 0);
      _os.Write(this.Y, 1);
      _os.Write(this.iDelta, 2);
      _os.Write(this.iFlags, 3);
    }
}

/// <summary>
/// Holds a virtual-key code, flags and a system-key bool in tags 0 to 2, all required on read.
/// </summary>
public class RpcKeyEventArgs : JceStruct 
{
    public int iVirtualKey { get; set; }
    public uint iFlags { get; set; }
    public bool bSystemKey { get; set; }
        
    public override void ReadFrom(JceInputStream _is)
    {
      this.iVirtualKey = ((int) _is.Read(this.iVirtualKey, 0, true));
      this.iFlags = ((uint) _is.Read(this.iFlags, 1, true));
      this.bSystemKey = ((bool) _is.Read(this.bSystemKey, 2, true));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iVirtualKey, 0);
      _os.Write(this.iFlags, 1);
      _os.Write(this.bSystemKey, 2);
    }
}

/// <summary>
/// Uses the same tag layout as RpcKeyEventArgs, except that tag 0 holds a string code instead of an
/// int.
/// </summary>
public class KeyPressEventArgs : JceStruct 
{
    public string sCode { get; set; }
    public uint iFlags { get; set; }
    public bool bSystemKey { get; set; }
        
    public override void ReadFrom(JceInputStream _is)
    {
      this.sCode = ((string) _is.Read(this.sCode, 0, true));
      this.iFlags = ((uint) _is.Read(this.iFlags, 1, true));
      this.bSystemKey = ((bool) _is.Read(this.bSystemKey, 2, true));
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.sCode, 0, true);
      _os.Write(this.iFlags, 1);
      _os.Write(this.bSystemKey, 2);
    }
}
    /// <summary>
    /// Holds eight layout fields in tags 0 to 7. Position, size and alpha are doubles, duration is
    /// an int, and all are required when read.
    /// </summary>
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

        public override void ReadFrom(JceInputStream _is)
        {
            this.visible = (bool)_is.Read(this.visible, 0, true);
            this.x = (double)_is.Read(this.x, 1, true);
            this.y = (double)_is.Read(this.y, 2, true);
            this.width = (double)_is.Read(this.width, 3, true);
            this.height = (double)_is.Read(this.height, 4, true);
            this.animate = (bool)_is.Read(this.animate, 5, true);
            this.duration = (int)_is.Read(this.duration, 6, true);
            this.alpha = (double)_is.Read(this.alpha, 7, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.visible, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.width, 3);
            _os.Write(this.height, 4);
            _os.Write(this.animate, 5);
            _os.Write(this.duration, 6);
            _os.Write(this.alpha, 7);
        }
    }
    /// <summary>
    /// Has the same two-tag width and height shape as ResizeEventArgs.
    /// </summary>
    public class OnLayoutChangeArgs : JceStruct
    {
        public int iWidth { get; set; }
        public int iHeight { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iWidth = (int)_is.Read(this.iWidth, 0, true);
            this.iHeight = (int)_is.Read(this.iHeight, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);
        }
    }
    /// <summary>
    /// Holds four experience counters in tags 0 to 3. WriteTo is declared before ReadFrom here, but
    /// both use the same tag order.
    /// </summary>
    public class UserLevelInfo : JceStruct 
{
    public long lCurrLevelExp { get; set; }
    public long lNextLevelExp { get; set; }
    public long lDailyIncExp { get; set; }
    public long lNext2LevelExp { get; set; }
        
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lCurrLevelExp, 0);
      _os.Write(this.lNextLevelExp, 1);
      _os.Write(this.lDailyIncExp, 2);
      _os.Write(this.lNext2LevelExp, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lCurrLevelExp = ((long) _is.Read(this.lCurrLevelExp, 0, false));
      this.lNextLevelExp = ((long) _is.Read(this.lNextLevelExp, 1, false));
      this.lDailyIncExp = ((long) _is.Read(this.lDailyIncExp, 2, false));
      this.lNext2LevelExp = ((long) _is.Read(this.lNext2LevelExp, 3, false));
    }
}

/// <summary>
/// Holds nine fields in tags 0 to 8; sNobleName starts as "", so it holds a string even before any
/// read.
/// </summary>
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
      _os.Write(this.lUid, 0);
      _os.Write(this.lPid, 1);
      _os.Write(this.lValidDate, 2);
      _os.Write(this.sNobleName, 3, true);
      _os.Write(this.iNobleLevel, 4);
      _os.Write(this.iNoblePet, 5);
      _os.Write(this.iNobleStatus, 6);
      _os.Write(this.iNobleType, 7);
      _os.Write(this.iRemainDays, 8);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lUid = ((long) _is.Read(this.lUid, 0, false));
      this.lPid = ((long) _is.Read(this.lPid, 1, false));
      this.lValidDate = ((long) _is.Read(this.lValidDate, 2, false));
      this.sNobleName = ((string) _is.Read(this.sNobleName, 3, false));
      this.iNobleLevel = ((int) _is.Read(this.iNobleLevel, 4, false));
      this.iNoblePet = ((int) _is.Read(this.iNoblePet, 5, false));
      this.iNobleStatus = ((int) _is.Read(this.iNobleStatus, 6, false));
      this.iNobleType = ((int) _is.Read(this.iNobleType, 7, false));
      this.iRemainDays = ((int) _is.Read(this.iRemainDays, 8, false));
    }
}

/// <summary>
/// Holds seven request fields in tags 0 to 6, read as optional; the three strings start as "" and
/// are written at tags 2, 5 and 6.
/// </summary>
public class GetNextVedioReq : JceStruct{
    public long lUId { get; set; }
    public int iMode { get; set; }
    public string sTaskId { get; set; } = "";
    public int iRound { get; set; }
    public int iRoundMax { get; set; }
    public string sADuuid { get; set; } = "";
    public string sReqType { get; set;} = "";
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lUId, 0);
      _os.Write(this.iMode, 1);
      _os.Write(this.sTaskId, 2, true);
      _os.Write(this.iRound, 3);
      _os.Write(this.iRoundMax, 4);
      _os.Write(this.sADuuid, 5, true);
      _os.Write(this.sReqType, 6, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lUId = ((long) _is.Read(this.lUId, 0, false));
      this.iMode = ((int) _is.Read(this.iMode, 1, false));
      this.sTaskId = ((string) _is.Read(this.sTaskId, 2, false));
      this.iRound = ((int) _is.Read(this.iRound, 3, false));
      this.iRoundMax = ((int) _is.Read(this.iRoundMax, 4, false));
      this.sADuuid = ((string) _is.Read(this.sADuuid, 5, false));
      this.sReqType = ((string) _is.Read(this.sReqType, 6, false));
    }
}
}

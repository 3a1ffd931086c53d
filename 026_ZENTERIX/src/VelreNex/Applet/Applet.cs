  /*
   * Defines seven JCE structs: key event and key press arguments, layout arguments, a
   * layout-change size, and then user level, noble and next-video request messages. The first four
   * read every tag with true, marking all their fields as required. UserLevelInfo, UserNobleInfo
   * and GetNextVedioReq read with false and keep their current values for absent tags. No class
   * here overrides Display, and in each one WriteTo and ReadFrom use the same tags in the same
   * order.
   */
  using System;

namespace VelreNex.Applet
{
    #region 原JCE命名空间 GameApplet

    /// <summary>
    /// All three reads pass true, so decoding expects tags 0, 1 and 2 to be present.
    /// </summary>
    public class RpcKeyEventArgs : Wup.Jce.JceStruct
    {
        public Int32 iVirtualKey { get; set; } = 0;
        public UInt32 iFlags { get; set; } = 0;
        public bool bSystemKey { get; set; } = false;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.iVirtualKey = _is.Read(this.iVirtualKey, 0, true);
            // The value from Read is cast back to UInt32 before assignment; WriteTo passes iFlags
            // at tag 1 unchanged.
            this.iFlags = (UInt32)_is.Read(this.iFlags, 1, true);
            this.bSystemKey = _is.Read(this.bSystemKey, 2, true);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(this.iVirtualKey, 0);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);

        }
    }

    /// <summary>
    /// Same layout as RpcKeyEventArgs, except that tag 0 holds the string sCode instead of the
    /// Int32 iVirtualKey, so the receiver must know which struct it is decoding.
    /// </summary>
    public class KeyPressEventArgs : Wup.Jce.JceStruct
    {
        public string sCode { get; set; } = "";
        public UInt32 iFlags { get; set; } = 0;
        public bool bSystemKey { get; set; } = false;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            // sCode uses ReadString while the other two tags use the generic Read, all with true.
            this.sCode = _is.ReadString(this.sCode, 0, true);
            this.iFlags = (UInt32)_is.Read(this.iFlags, 1, true);
            this.bSystemKey = _is.Read(this.bSystemKey, 2, true);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(this.sCode, 0, true);
            _os.Write(this.iFlags, 1);
            _os.Write(this.bSystemKey, 2);

        }
    }

    /// <summary>
    /// Eight required tags, 0 to 7. Five of the fields are doubles, and their reads are cast to
    /// Double before assignment.
    /// </summary>
    public class SetLayoutArgs : Wup.Jce.JceStruct
    {
        /// <summary>
        /// A default instance has visible and animate false and every number 0, alpha included.
        /// </summary>
        public bool visible { get; set; } = false;
        public double x { get; set; } = 0.0;
        public double y { get; set; } = 0.0;
        public double width { get; set; } = 0.0;
        public double height { get; set; } = 0.0;
        public bool animate { get; set; } = false;
        public int duration { get; set; } = 0;
        public double alpha { get; set; } = 0.0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.visible = _is.Read(this.visible, 0, true);
            this.x = (Double)_is.Read(this.x, 1, true);
            this.y = (Double)_is.Read(this.y, 2, true);
            this.width = (Double)_is.Read(this.width, 3, true);
            this.height = (Double)_is.Read(this.height, 4, true);
            this.animate = _is.Read(this.animate, 5, true);
            this.duration = _is.Read(this.duration, 6, true);
            this.alpha = (Double)_is.Read(this.alpha, 7, true);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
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
    /// Two required ints, iWidth at tag 0 and iHeight at tag 1.
    /// </summary>
    public class OnLayoutChangeArgs : Wup.Jce.JceStruct
    {
        public int iWidth { get; set; } = 0;
        public int iHeight { get; set; } = 0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.iWidth = _is.Read(this.iWidth, 0, true);
            this.iHeight = _is.Read(this.iHeight, 1, true);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);

        }
    }

    /// <summary>
    /// Four Int64 values at tags 0 to 3, read as optional, so each missing tag keeps 0. This struct
    /// does not relate them to one another.
    /// </summary>
    public class UserLevelInfo : Wup.Jce.JceStruct
    {
        public long lCurrLevelExp { get; set; } = 0;
        public long lNextLevelExp { get; set; } = 0;
        public long lDailyIncExp { get; set; } = 0;
        public long lNext2LevelExp { get; set; } = 0;


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(this.lCurrLevelExp, 0);
            _os.Write(this.lNextLevelExp, 1);
            _os.Write(this.lDailyIncExp, 2);
            _os.Write(this.lNext2LevelExp, 3);

        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.lCurrLevelExp = _is.Read(this.lCurrLevelExp, 0, false);
            this.lNextLevelExp = _is.Read(this.lNextLevelExp, 1, false);
            this.lDailyIncExp = _is.Read(this.lDailyIncExp, 2, false);
            this.lNext2LevelExp = _is.Read(this.lNext2LevelExp, 3, false);

        }
    }

    /// <summary>
    /// Nine tags, 0 to 8. sNobleName at tag 3 is the only string and the only field written with
    /// the extra true argument.
    /// </summary>
    public class UserNobleInfo : Wup.Jce.JceStruct
    {
        public long lUid { get; set; } = 0;
        public long lPid { get; set; } = 0;
        public long lValidDate { get; set; } = 0;
        public string sNobleName { get; set; } = "";
        public int iNobleLevel { get; set; } = 0;
        public int iNoblePet { get; set; } = 0;
        public int iNobleStatus { get; set; } = 0;
        public int iNobleType { get; set; } = 0;
        public int iRemainDays { get; set; } = 0;


        public override void WriteTo(Wup.Jce.JceOutputStream _os)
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

        /// <summary>
        /// Optional reads: absent tags leave 0 for numbers and an empty sNobleName.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.lUid = _is.Read(this.lUid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lValidDate = _is.Read(this.lValidDate, 2, false);
            this.sNobleName = _is.ReadString(this.sNobleName, 3, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 4, false);
            this.iNoblePet = _is.Read(this.iNoblePet, 5, false);
            this.iNobleStatus = _is.Read(this.iNobleStatus, 6, false);
            this.iNobleType = _is.Read(this.iNobleType, 7, false);
            this.iRemainDays = _is.Read(this.iRemainDays, 8, false);

        }
    }

    /// <summary>
    /// Uses tags 0 to 6. sTaskId, sADuuid and sReqType at tags 2, 5 and 6 are written with the
    /// extra true argument; the numeric fields are written without it.
    /// </summary>
    public class GetNextVedioReq : Wup.Jce.JceStruct
    {
        public long lUId { get; set; } = 0;
        public int iMode { get; set; } = 0;
        public string sTaskId { get; set; } = "";
        public int iRound { get; set; } = 0;
        public int iRoundMax { get; set; } = 0;
        public string sADuuid { get; set; } = "";
        public string sReqType { get; set; } = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {

            _os.Write(this.lUId, 0);
            _os.Write(this.iMode, 1);
            _os.Write(this.sTaskId, 2, true);
            _os.Write(this.iRound, 3);
            _os.Write(this.iRoundMax, 4);
            _os.Write(this.sADuuid, 5, true);
            _os.Write(this.sReqType, 6, true);

        }

        /// <summary>
        /// Reads as optional with the current values as fallback, unlike the key and layout structs
        /// above.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {

            this.lUId = _is.Read(this.lUId, 0, false);
            this.iMode = _is.Read(this.iMode, 1, false);
            this.sTaskId = _is.ReadString(this.sTaskId, 2, false);
            this.iRound = _is.Read(this.iRound, 3, false);
            this.iRoundMax = _is.Read(this.iRoundMax, 4, false);
            this.sADuuid = _is.ReadString(this.sADuuid, 5, false);
            this.sReqType = _is.ReadString(this.sReqType, 6, false);

        }
    }

    #endregion
}

/*
 * Input, layout and user-profile messages exchanged over JCE, each mapping properties to fixed tag
 * numbers in WriteTo and ReadFrom. The three event structs and the two layout structs read every
 * tag with the required flag set, while UserLevelInfo, UserNobleInfo and GetNextVedioReq read
 * every tag as optional and fall back to the current value. None of these classes overrides
 * Display. The properties are plain auto-properties with no checks, so any int, uint, double or
 * bool value passes through unchanged.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Mouse wheel event: X and Y at tags 0 and 1, iDelta at tag 2 and a uint flag word at tag 3.
    /// </summary>
    public class RpcMouseWheelEventArgs : JceStruct
    {
        public int X
        {
            get;
            set;
        }

        public int Y
        {
            get;
            set;
        }

        public int iDelta
        {
            get;
            set;
        }

        public uint iFlags
        {
            get;
            set;
        }

        /// <summary>
        /// With the required flag set, every one of tags 0 to 3 is expected in the stream, and the
        /// passed-in property value is not meant as a fallback here.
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

    /// <summary>
    /// Key event by int virtual key, with a uint flag word and a bool for system keys, at tags 0 to
    /// 2.
    /// </summary>
    public class RpcKeyEventArgs : JceStruct
    {
        public int iVirtualKey
        {
            get;
            set;
        }

        public uint iFlags
        {
            get;
            set;
        }

        public bool bSystemKey
        {
            get;
            set;
        }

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

    /// <summary>
    /// Same tags and types as RpcKeyEventArgs, except that tag 0 carries a string code instead of
    /// an int key. sCode has no initializer, so it is null until set or read.
    /// </summary>
    public class KeyPressEventArgs : JceStruct
    {
        public string sCode
        {
            get;
            set;
        }

        public uint iFlags
        {
            get;
            set;
        }

        public bool bSystemKey
        {
            get;
            set;
        }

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

    /// <summary>
    /// Layout command: visibility, then position and size as doubles, whether to animate, an int
    /// duration and a double alpha, at tags 0 to 7 in that order.
    /// </summary>
    public class SetLayoutArgs : JceStruct
    {
        public bool visible
        {
            get;
            set;
        }

        public double x
        {
            get;
            set;
        }

        public double y
        {
            get;
            set;
        }

        public double width
        {
            get;
            set;
        }

        public double height
        {
            get;
            set;
        }

        public bool animate
        {
            get;
            set;
        }

        public int duration
        {
            get;
            set;
        }

        public double alpha
        {
            get;
            set;
        }

        /// <summary>
        /// All eight tags are read as required, so a sender must write every field. WriteTo below
        /// does so in the same tag order.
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
    /// Reports a size as two ints at tags 0 and 1, both required on read.
    /// </summary>
    public class OnLayoutChangeArgs : JceStruct
    {
        public int iWidth
        {
            get;
            set;
        }

        public int iHeight
        {
            get;
            set;
        }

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

    /// <summary>
    /// Four longs, lCurrLevelExp, lNextLevelExp, lDailyIncExp and lNext2LevelExp, at tags 0 to 3,
    /// all optional on read.
    /// </summary>
    public class UserLevelInfo : JceStruct
    {
        public long lCurrLevelExp
        {
            get;
            set;
        }
        public long lNextLevelExp
        {
            get;
            set;
        }
        public long lDailyIncExp
        {
            get;
            set;
        }
        public long lNext2LevelExp
        {
            get;
            set;
        }
        /// <summary>
        /// WriteTo comes before ReadFrom here, which does not matter. What matters is that both use
        /// tags 0 to 3 for the same properties.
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

    /// <summary>
    /// Nine-field record: three longs, a name string preset to empty, then five ints, at tags 0 to
    /// 8.
    /// </summary>
    public class UserNobleInfo : JceStruct
    {
        public long lUid
        {
            get;
            set;
        }
        public long lPid
        {
            get;
            set;
        }
        public long lValidDate
        {
            get;
            set;
        }
        public string sNobleName
        {
            get;
            set;
        } = "";
        public int iNobleLevel
        {
            get;
            set;
        }
        public int iNoblePet
        {
            get;
            set;
        }
        public int iNobleStatus
        {
            get;
            set;
        }
        public int iNobleType
        {
            get;
            set;
        }
        public int iRemainDays
        {
            get;
            set;
        }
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
        /// Optional reads: any missing tag keeps the property's current value, so on a new instance
        /// sNobleName stays empty and the numbers stay 0.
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


    /// <summary>
    /// Request with a long user id, an iMode int, a task id string, the iRound and iRoundMax ints,
    /// sADuuid and a request type string, at tags 0 to 6.
    /// </summary>
    public class GetNextVedioReq : JceStruct
    {
        public long lUId
        {
            get;
            set;
        }
        public int iMode
        {
            get;
            set;
        }
        public string sTaskId
        {
            get;
            set;
        } = "";
        public int iRound
        {
            get;
            set;
        }
        public int iRoundMax
        {
            get;
            set;
        }
        public string sADuuid
        {
            get;
            set;
        } = "";
        public string sReqType
        {
            get;
            set;
        } = "";
        /// <summary>
        /// The three strings are preset to empty and written with the true flag, while the ints and
        /// the long go through the plain numeric overloads.
        /// </summary>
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

}

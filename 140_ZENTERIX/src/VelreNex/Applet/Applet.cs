/*
 * Defines seven Jce messages, each converted by a ReadFrom and WriteTo pair that use the same tag
 * numbers. The first four read every tag as required, so decoding one of them from a stream
 * lacking a tag fails with an error. The last three read every tag as optional and keep their
 * current values for absent tags. None of these classes overrides Display.
 */
using ZENTERIX;
using Wup.Jce;

using JceDisplayer = Wup.Jce.JceDisplayer;
using JceInputStream = Wup.Jce.JceInputStream;
using JceOutputStream = Wup.Jce.JceOutputStream;
using JceStruct = Wup.Jce.JceStruct;

#nullable enable

namespace VelreNex.Applet
{
    /// <summary>
    /// An int, an unsigned flags value and a bool under tags 0 to 2, all required on read.
    /// </summary>
    public class RpcKeyEventArgs : JceStruct
    {
        public int iVirtualKey { get; set; }
        public uint iFlags { get; set; }
        public bool bSystemKey { get; set; }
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
    /// Same layout as RpcKeyEventArgs except that tag 0 holds the string sCode instead of an int.
    /// </summary>
    public class KeyPressEventArgs : JceStruct
    {
        /// <summary>
        /// sCode has no initializer and is null until set or read.
        /// </summary>
        public string? sCode { get; set; }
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

    /// <summary>
    /// Eight required values under tags 0 to 7: the bool visible, the doubles x, y, width and
    /// height, the bool animate, the int duration and the double alpha.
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
            visible = _is.Read(visible, 0, true);
            // Reads are required, so a stream without, for example, tag 3 stops decoding with an
            // error instead of leaving width at its old value.
            x = (double)_is.Read(x, 1, true);
            y = (double)_is.Read(y, 2, true);
            width = (double)_is.Read(width, 3, true);
            height = (double)_is.Read(height, 4, true);
            animate = _is.Read(animate, 5, true);
            duration = _is.Read(duration, 6, true);
            alpha = (double)_is.Read(alpha, 7, true);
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
    /// Two required ints, iWidth at tag 0 and iHeight at tag 1.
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

    /// <summary>
    /// Four longs under tags 0 to 3, each explicitly initialized to 0 and read as optional, so
    /// absent tags leave 0 in a fresh instance.
    /// </summary>
    public class UserLevelInfo : JceStruct
    {
        public long lCurrLevelExp { get; set; } = 0L;
        public long lNextLevelExp { get; set; } = 0L;
        public long lDailyIncExp { get; set; } = 0L;
        public long lNext2LevelExp { get; set; } = 0L;

        /// <summary>
        /// Here WriteTo comes before ReadFrom; the order of the methods does not matter, only that
        /// both use the same tags.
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
    /// Three longs, a string and five ints under tags 0 to 8, all optional on read.
    /// </summary>
    public class UserNobleInfo : JceStruct
    {
        public long lUid { get; set; } = 0L;
        public long lPid { get; set; } = 0L;
        public long lValidDate { get; set; } = 0L;
        public string? sNobleName { get; set; } = "";
        public int iNobleLevel { get; set; } = 0;
        public int iNoblePet { get; set; } = 0;
        public int iNobleStatus { get; set; } = 0;
        public int iNobleType { get; set; } = 0;
        public int iRemainDays { get; set; } = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(lValidDate, 2);
            // sNobleName is the only string here and is written with the true argument, like the
            // other strings in these files.
            _os.Write(sNobleName, 3, true);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
        }

        /// <summary>
        /// A message missing tag 3 leaves sNobleName as it was, which is an empty string on a new
        /// instance.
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
    /// A request with a long, an int, a string, two ints and two more strings under tags 0 to 6;
    /// every read is optional and every property starts at 0 or an empty string.
    /// </summary>
    public class GetNextVedioReq : JceStruct
    {
        public long lUId { get; set; } = 0L;
        public int iMode { get; set; } = 0;
        public string? sTaskId { get; set; } = "";
        public int iRound { get; set; } = 0;
        public int iRoundMax { get; set; } = 0;
        public string? sADuuid { get; set; } = "";
        public string? sReqType { get; set; } = "";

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
            // For example, decoding a message that carries only tags 0 and 1 into a new instance
            // leaves sTaskId, sADuuid and sReqType empty and iRound and iRoundMax at 0.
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

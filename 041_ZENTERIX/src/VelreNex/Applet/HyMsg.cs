/*
 * Defines the JCE message bodies passed between an embedded window's script and its host. They
 * cover size and cursor reports from the script, mouse, wheel and key input sent into it, layout
 * commands and layout-change notices, and user level, noble and next-video records. Every type
 * pairs ReadFrom and WriteTo on the same tag numbers, and the tag is what identifies each value on
 * the wire. Most input and layout types read each tag with the required flag set, while
 * CursorChangedArgs and the user-info and video types read every tag as optional and keep their
 * initial values when a tag is absent.
 */
using Wup.Jce;
namespace VelreNex.Applet
{
    /// <summary>
    /// 内嵌窗口尺寸
    /// 脚本 -》外部（异步）
    /// </summary>
    public class ResizeEventArgs : JceStruct
    {
        /// <summary>
        /// Width and height sit at tags 0 and 1 as ints, the same layout as OnLayoutChangeArgs, so
        /// the two types produce identical encodings for the same values.
        /// </summary>
        public int iWidth { get; set; } = 0;
        public int iHeight { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are read as required, so a payload that lacks one is not quietly taken as
            // a zero size.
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
    /// 内嵌窗口光标改变
    /// 脚本 -》外部（异步）
    /// </summary>
    public class CursorChangedArgs : JceStruct
    {
        /// <summary>
        /// This is the only plain field in this file; its read is optional, so an absent tag leaves
        /// the previous cursor value in place.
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


    /// <summary>
    /// 内嵌窗口接收鼠标事件
    /// 外部 -》脚本
    /// </summary>
    public class RpcMouseEventArgs : JceStruct
    {
        /// <summary>
        /// X and Y are signed and can carry negative coordinates, while iMessage and iFlags are
        /// unsigned, so each end must use matching int and uint reads.
        /// </summary>
        public uint iMessage { get; set; } = 0;
        public int X { get; set; } = 0;
        public int Y { get; set; } = 0;
        public uint iFlags { get; set; } = 0;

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

    /// <summary>
    /// 内嵌窗口接收滚轮事件
    /// 外部 -》脚本
    /// </summary>
    public class RpcMouseWheelEventArgs : JceStruct
    {
        /// <summary>
        /// The tag order differs from RpcMouseEventArgs, with the coordinates starting at tag 0 and
        /// iDelta at tag 2, so the two layouts are not interchangeable even though both carry X, Y
        /// and iFlags.
        /// </summary>
        public int X { get; set; } = 0;
        public int Y { get; set; } = 0;
        public int iDelta { get; set; } = 0;
        public uint iFlags { get; set; } = 0;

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
    /// 内嵌窗口接收按键事件
    /// 外部 -》脚本
    /// </summary>
    public class RpcKeyEventArgs : JceStruct
    {
        /// <summary>
        /// The virtual key, the flags and the system-key flag travel as tags 0 to 2, and all three
        /// are required on read.
        /// </summary>
        public int iVirtualKey { get; set; } = 0;
        public uint iFlags { get; set; } = 0;
        public bool bSystemKey { get; set; } = false;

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
        /// sCode has no initializer, so a new instance holds null until it is set or read.
        /// Otherwise this type has the same layout as RpcKeyEventArgs, with a string code at tag 0
        /// in place of the int key.
        /// </summary>
        public string sCode { get; set; }
        public uint iFlags { get; set; } = 0;
        public bool bSystemKey { get; set; } = false;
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
    /// 控制层级,位置,显示状态
    /// 脚本-》插件
    /// </summary>
    public class SetLayoutArgs : JceStruct
    {
        /// <summary>
        /// Eight tags, 0 through 7, follow declaration order; visible must stay at tag 0 and alpha
        /// at tag 7 on both ends, or a peer assigns values to the wrong fields.
        /// </summary>
        public bool visible { get; set; } = false;  //显示状态
        public double x { get; set; } = 0;
        public double y { get; set; } = 0;
        public double width { get; set; } = 0;
        public double height { get; set; } = 0;

        public bool animate { get; set; } = false;  //是否显示动画 默认false
        public int duration { get; set; } = 0; //ms   动画时长

        /// <summary>
        /// Unlike the other doubles it has no explicit initializer, but as a double it still starts
        /// at 0, the lower end of the 0-1 range noted beside it.
        /// </summary>
        public double alpha { get; set; } //0-1 透明度
        /// <summary>
        /// 从流中读取对象
        /// </summary>
        /// <param name="_is">输入流</param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is read as required, so a partial layout message cannot keep earlier x, y
            // or size values by leaving them out.
            this.visible = _is.Read(this.visible, 0, true);
            this.x = (double)_is.Read(this.x, 1, true);
            this.y = (double)_is.Read(this.y, 2, true);
            this.width = (double)_is.Read(this.width, 3, true);
            this.height = (double)_is.Read(this.height, 4, true);
            this.animate = _is.Read(this.animate, 5, true);
            this.duration = _is.Read(this.duration, 6, true);
            this.alpha = (double)_is.Read(this.alpha, 7, true);
        }

        /// <summary>
        /// 把对象写入流
        /// </summary>
        /// <param name="_os">输出流</param>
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
    /// 窗口大小变化
    /// 插件-》脚本
    /// </summary>
    public class OnLayoutChangeArgs : JceStruct
    {
        public int iWidth { get; set; } = 0;
        public int iHeight { get; set; } = 0;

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
        /// <summary>
        /// lNext2LevelExp at tag 3 is separate from lNextLevelExp at tag 1; both are passed through
        /// as received, and nothing here links them.
        /// </summary>
        public long lCurrLevelExp { get; set; } = 0;
        public long lNextLevelExp { get; set; } = 0;
        public long lDailyIncExp { get; set; } = 0;
        public long lNext2LevelExp { get; set; } = 0;


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lCurrLevelExp, 0);
            _os.Write(lNextLevelExp, 1);
            _os.Write(lDailyIncExp, 2);
            _os.Write(lNext2LevelExp, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional, so a shorter payload leaves the missing counters at 0 rather
            // than failing.
            lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
            lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
        }
    }

    public class UserNobleInfo : JceStruct
    {
        /// <summary>
        /// Nine fields use tags 0 to 8; lValidDate and iRemainDays are carried independently, and
        /// nothing here derives one from the other.
        /// </summary>
        public long lUid { get; set; } = 0;
        public long lPid { get; set; } = 0;
        public long lValidDate { get; set; } = 0;
        public string sNobleName { get; set; } = "";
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
            _os.Write(sNobleName, 3, true);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read is optional, so an absent sNobleName stays at its empty-string
            // initializer instead of becoming null.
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
        /// <summary>
        /// iRound and iRoundMax are sent as independent ints; nothing here keeps iRound within
        /// iRoundMax.
        /// </summary>
        public long lUId { get; set; } = 0;
        public int iMode { get; set; } = 0;
        public string sTaskId { get; set; } = "";
        public int iRound { get; set; } = 0;
        public int iRoundMax { get; set; } = 0;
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

        public override void ReadFrom(JceInputStream _is)
        {
            // Optional reads keep the empty-string and zero initializers for any tag a peer omits,
            // so string fields left out stay empty rather than null.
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

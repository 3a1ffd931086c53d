/*
 * Defines the Jce structs used for RPC control messages: an envelope, RpcControlMsg, holding a
 * guid, an internal id, a message type and a byte list, plus argument structs for creating and
 * destroying controls and heartbeat shared memory, mouse, wheel and key input, cursor changes,
 * layout and resize. Each struct writes and reads its fields under fixed tags starting at 0, in
 * the same order in WriteTo and ReadFrom, so a tag change must be made in both. Some structs read
 * every tag as required, so a missing field fails the read, while others read every tag as
 * optional.
 */
using System.Collections.Generic;

namespace VelreNex.Applet
{
    /// <summary>
    /// All four envelope tags are read as optional; sGuid and vData have no initializer, so they
    /// start as null.
    /// </summary>
    public class RpcControlMsg : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 消息唯一ID
        /// </summary>
        public string sGuid { get; set; }

        /// <summary>
        /// 内部使用ID
        /// </summary>
        public long lInternalId { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public int iMsgType { get; set; }

        public List<byte> vData { get; set; }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            // The long is read back at full width, so values beyond the int range survive a read.
            lInternalId = (long)_is.Read(lInternalId, 1, false);
            iMsgType = _is.Read(iMsgType, 2, false);
            // Casting through object lets the result be taken as List<byte> whatever static type
            // Read returns; a decoded value of any other type makes the cast throw
            // InvalidCastException.
            vData = (List<byte>)(object)_is.Read((List<byte>)vData, 3, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sGuid, 0, false);
            // lInternalId is written and read back as a long, so writer and reader keep the same
            // range.
            _os.Write(lInternalId, 1);
            _os.Write(iMsgType, 2);
            // Tags 0 to 3 follow the same order as ReadFrom, so the envelope round-trips field by
            // field.
            _os.Write(vData, 3);
        }
    }

    /// <summary>
    /// 创建控件接口参数
    /// </summary>
    public class CreateControlArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 0 CEF 1 WebView2（4.3.0.3新加）
        /// </summary>
        public int iType { get; set; } = 1;

        /// <summary>
        /// 图层
        /// </summary>
        public int iLayer { get; set; }

        /// <summary>
        /// 所属层级二级信号-标识一级层级内的顺序
        /// </summary>
        public int iLevel { get; set; }

        /// <summary>
        /// 仅rpc内部使用的guid
        /// </summary>
        public string innerGuid { get; set; } = "";

        /// <summary>
        /// 是否cef内部创建的
        /// </summary>
        public bool isCefSharp { get; set; }

        /// <summary>
        /// Each of the five tags is optional, and each Read is handed the field's current value as
        /// its starting value, which on a fresh instance is iType 1 and an empty innerGuid.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            iLayer = _is.Read(iLayer, 1, false);
            iLevel = _is.Read(iLevel, 2, false);
            innerGuid = _is.Read(innerGuid, 3, false);
            isCefSharp = _is.Read(isCefSharp, 4, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            // iType starts at 1, so unless a caller changes it tag 0 carries 1.
            _os.Write(iType, 0);
            _os.Write(iLayer, 1);
            _os.Write(iLevel, 2);
            // innerGuid starts as an empty string, so a fresh instance writes text at tag 3 rather
            // than null.
            _os.Write(innerGuid, 3, false);
            _os.Write(isCefSharp, 4);
        }
    }
    /// <summary>
    /// 释放控件接口
    /// </summary>
    public class DestoryControlArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 释放的错误码
        /// </summary>
        public int iDestoryCode { get; set; }


        /// <summary>
        /// The destroy code is one optional int at tag 0.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iDestoryCode = _is.Read(iDestoryCode, 0, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iDestoryCode, 0);
        }
    }

    /// <summary>
    /// 创建 心跳共享内存
    /// </summary>
    public class CreateMMFArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts as an empty string, so tag 0 carries text rather than null unless a caller sets
        /// null.
        /// </summary>
        public string sMmfGuid { get; set; } = "";

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            sMmfGuid = _is.Read(sMmfGuid, 0, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sMmfGuid, 0, false);
        }

    }

    /// <summary>
    /// 释放心跳共享内存
    /// </summary>
    public class DestoryMMFArgs : global::Wup.Jce.JceStruct
    {
        public int iDestoryCode { get; set; }


        /// <summary>
        /// Same layout as DestoryControlArgs, one optional int at tag 0, so the bytes of one decode
        /// as the other.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iDestoryCode = _is.Read(iDestoryCode, 0, false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iDestoryCode, 0);
        }
    }

    /// <summary>
    /// 尺寸变化事件参数
    /// </summary>
    public class ResizeEventArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 变化后的宽
        /// </summary>
        public int iWidth { get; set; }

        /// <summary>
        /// 变化后的高
        /// </summary>
        public int iHeight { get; set; }

        /// <summary>
        /// Width and height are required tags, so a stream missing either makes the read fail.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iWidth = _is.Read(iWidth, 0, true);
            iHeight = _is.Read(iHeight, 1, true);
        }
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iWidth, 0);
            _os.Write(iHeight, 1);
        }
    }

    /// <summary>
    /// 光标变化事件参数
    /// </summary>
    public class CursorChangedArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// A public field rather than a property, written and read as an optional int under tag 0.
        /// </summary>
        public int iCursorType;

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iCursorType = _is.Read(iCursorType, 0, false);
        }
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCursorType, 0);
        }
    }

    /// <summary>
    /// 鼠标事件参数
    /// </summary>
    public class RpcMouseEventArgs : global::Wup.Jce.JceStruct
    {
        public uint iMessage { get; set; }
        public int X { get; set; }
        public int Y { get; set; }

        /// <summary>
        /// 对应flags
        /// cef MouseButtonType.Left = 0, MouseButtonType.Middle = 1, MouseButtonType.Right = 2
        /// winform MouseButtons None = 0, Left = 1048576, Right = 2097152, Middle = 4194304
        /// </summary>
        public uint iFlags { get; set; }

        /// <summary>
        /// All four tags are required; iMessage and iFlags are unsigned while X and Y are signed,
        /// and each Read is typed by the field passed in.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iMessage = _is.Read(iMessage, 0, true);
            X = _is.Read(X, 1, true);
            Y = _is.Read(Y, 2, true);
            iFlags = _is.Read(iFlags, 3, true);
        }
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iMessage, 0);
            _os.Write(X, 1);
            _os.Write(Y, 2);
            _os.Write(iFlags, 3);
        }
    }

    /// <summary>
    /// 鼠标滚轮事件参数
    /// </summary>
    public class RpcMouseWheelEventArgs : global::Wup.Jce.JceStruct
    {
        public int X { get; set; }
        public int Y { get; set; }
        /// <summary>
        /// wheel
        /// </summary>
        public int iDelta { get; set; }
        /// <summary>
        /// 保留
        /// </summary>
        public uint iFlags { get; set; }


        /// <summary>
        /// X and Y sit at tags 0 and 1 here, not 1 and 2 as in RpcMouseEventArgs, so the two
        /// structs are not interchangeable on the wire; all four tags are required.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            X = _is.Read(X, 0, true);
            Y = _is.Read(Y, 1, true);
            // iDelta is signed, so negative wheel deltas keep their sign through a round trip.
            iDelta = _is.Read(iDelta, 2, true);
            iFlags = _is.Read(iFlags, 3, true);
        }
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(X, 0);
            _os.Write(Y, 1);
            _os.Write(iDelta, 2);
            _os.Write(iFlags, 3);
        }
    }

    /// <summary>
    /// 键盘按下事件参数
    /// </summary>
    public class RpcKeyEventArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// cef 和winform的VirtualKeyCode定义存在差异
        /// </summary>
        public int iVirtualKey { get; set; }

        /// <summary>
        /// 按键flags，cef定义和winform一致
        /// </summary>
        public uint iFlags { get; set; }

        /// <summary>
        /// 是否系统按键
        /// </summary>
        public bool bSystemKey { get; set; }


        /// <summary>
        /// All three key tags are required; iVirtualKey is signed while iFlags is unsigned.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iVirtualKey = _is.Read(iVirtualKey, 0, true);
            iFlags = _is.Read(iFlags, 1, true);
            bSystemKey = _is.Read(bSystemKey, 2, true);
        }
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iVirtualKey, 0);
            _os.Write(iFlags, 1);
            _os.Write(bSystemKey, 2);
        }

    }

    /// <summary>
    /// KeyPress参数
    /// </summary>
    public class KeyPressEventArgs : global::Wup.Jce.JceStruct
    {
        public string sCode { get; set; }
        /// <summary>
        /// 按键flags，cef定义和winform一致
        /// </summary>
        public uint iFlags { get; set; }
        /// <summary>
        /// 是否系统按键
        /// </summary>
        public bool bSystemKey { get; set; }


        /// <summary>
        /// sCode is a required string at tag 0 with no initializer, so it is null until set or
        /// read.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            sCode = _is.Read(sCode, 0, true);
            iFlags = _is.Read(iFlags, 1, true);
            bSystemKey = _is.Read(bSystemKey, 2, true);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sCode, 0, false);
            _os.Write(iFlags, 1);
            _os.Write(bSystemKey, 2);
        }
    }


    /// <summary>
    /// 设置布局接口
    /// </summary>
    public class SetLayoutArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 控件是否可见
        /// </summary>
        public bool visible { get; set; }

        /// <summary>
        /// 相对his的x轴方向
        /// </summary>
        public double x { get; set; }

        /// <summary>
        /// 相对his的y轴方向
        /// </summary>
        public double y { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public double width { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        public double height { get; set; }

        /// <summary>
        /// 是否支持动态
        /// </summary>
        public bool animate { get; set; }

        /// <summary>
        /// 动画时间
        /// </summary>
        public int duration { get; set; }

        /// <summary>
        /// 透明度
        /// </summary>
        public double alpha { get; set; }

        /// <summary>
        /// All eight layout tags are required, so every update must carry visibility, position,
        /// size, animation flag, duration and alpha together; the doubles keep fractional positions
        /// and sizes.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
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

        /// <summary>
        /// Write order and tags 0 to 7 must match ReadFrom exactly, since each field is read back
        /// by its tag and type.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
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
    /// 尺寸变化回调
    /// </summary>
    public class OnLayoutChangeArgs : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 布局的宽
        /// </summary>
        public int iWidth { get; set; }

        /// <summary>
        /// 布局的高
        /// </summary>
        public int iHeight { get; set; }
        /// <summary>
        /// Same wire shape as ResizeEventArgs, two required ints at tags 0 and 1, so the bytes of
        /// one decode as the other.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            iWidth = _is.Read(iWidth, 0, true);
            iHeight = _is.Read(iHeight, 1, true);
        }
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iWidth, 0);
            _os.Write(iHeight, 1);
        }
    }

}

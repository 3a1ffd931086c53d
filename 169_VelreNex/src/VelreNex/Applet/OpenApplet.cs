/*
 * Carries the arguments for opening an applet as a Jce struct, writing and reading extUuid,
 * ownerWindow, arguments and activatedParam under tags 0 to 3 in that order.
 */
using System;

namespace VelreNex.Applet
{
    public class OpenApplet : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// 小程序的uuid,eg:mydoc
        /// </summary>
        public string extUuid { get; set; } = "";

        /// <summary>
        /// 小程序ownerWindow指针
        /// </summary>
        public IntPtr ownerWindow { get; set; }

        /// <summary>
        /// 执行命令的参数
        /// </summary>
        public string arguments { get; set; } = "";

        /// <summary>
        /// 自定义激活参数
        /// </summary>
        public string activatedParam { get; set; } = "";


        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(extUuid, 0, false);
            // The window handle travels as a 32-bit integer under tag 1, so ReadFrom rebuilds it
            // from an Int32.
            _os.Write(ownerWindow.ToInt32(), 1);
            _os.Write(arguments, 2, false);
            _os.Write(activatedParam, 3, false);
        }

        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            extUuid = _is.Read(extUuid, 0, false);

            Int32 _value_this = 0;
            // Tag 1 is read as required, unlike the three optional string tags; _value_this is
            // only the starting value handed to Read.
            ownerWindow = new IntPtr(_is.Read(_value_this, 1, true));

            arguments = _is.Read(arguments, 2, false);
            activatedParam = _is.Read(activatedParam, 3, false);
        }
    }
}

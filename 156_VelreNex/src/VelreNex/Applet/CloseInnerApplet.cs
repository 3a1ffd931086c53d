/*
 * Names the inner applet to close by a GUID string at tag 0, empty by default. OnCloseInnerApplet
 * has the identical layout.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// 关闭内部cefsharp applet事件
    /// </summary>
    public class CloseInnerApplet : JceStruct
    {
        public string innerGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(innerGuid, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            innerGuid = _is.Read(innerGuid, 0, false);
        }
    }
}

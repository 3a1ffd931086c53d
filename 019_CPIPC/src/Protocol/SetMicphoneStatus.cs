/*
 * Jce struct with one required bool at tag 0, written and read under that same tag, with Display
 * printing it under the name bIsOpen.
 */
using System.Text;

namespace CP.IPC.Protocol
{
    /// <summary>
    /// 设置麦克风状态
    /// </summary>
    public class SetMicphoneStatus : Wup.Jce.JceStruct
    {
        public bool bIsOpen { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bIsOpen = _is.Read(bIsOpen, 0, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bIsOpen, 0);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(bIsOpen, "bIsOpen");
        }
    }
}

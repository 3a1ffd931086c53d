/*
 * Jce message with one required bool, bIsOpen, at tag 0.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class SetMicphoneStatus : JceStruct
    {
        public bool bIsOpen { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            bIsOpen = _is.Read(bIsOpen, 0, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsOpen, 0);
        }
        /// <summary>
        /// Writes the field through JceDisplayer under its own name, for text dumps of the message.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bIsOpen, "bIsOpen");
        }
    }
    
}

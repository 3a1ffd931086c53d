using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Element of a group message list; no caller reads its fields, so none are kept.
    /// </summary>
    public sealed class WSMsgItem : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void Display(StringBuilder _os, int _level)
        {
        }
    }
}

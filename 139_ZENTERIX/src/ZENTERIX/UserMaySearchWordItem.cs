using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A word a user may search; no caller reads its fields, so none are kept.
    /// </summary>
    public sealed class UserMaySearchWordItem : JceStruct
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

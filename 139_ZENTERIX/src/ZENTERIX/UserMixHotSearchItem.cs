using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A hot search entry; no caller reads its fields, so none are kept.
    /// </summary>
    public sealed class UserMixHotSearchItem : JceStruct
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

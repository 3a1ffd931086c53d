using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the cloud game config; no caller sets its fields, so none are kept.
    /// </summary>
    public sealed class GetCloudGameConfigInfoReq : JceStruct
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

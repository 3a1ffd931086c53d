/*
 * Jce struct with no fields. Both of its methods do nothing, so it encodes as an empty struct.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.ReturnControl
    /// </summary>
    public class ReturnControl : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}

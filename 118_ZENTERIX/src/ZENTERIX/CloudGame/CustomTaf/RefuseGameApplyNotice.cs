/*
 * Jce struct with no fields. Its read and write methods are empty, so it encodes as an empty
 * struct.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.RefuseGameApplyNotice
    /// </summary>
    public class RefuseGameApplyNotice : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}

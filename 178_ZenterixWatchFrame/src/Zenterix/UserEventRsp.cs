using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The answer of onlineui OnUserEvent; the watch frame reads it and uses no field of it.
    /// </summary>
    public sealed class UserEventRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }
}

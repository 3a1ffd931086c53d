using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Carries no fields; receiving the type is the whole message.
    /// </summary>
    public class EnterHistoryPage : JceStruct
    {

        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}

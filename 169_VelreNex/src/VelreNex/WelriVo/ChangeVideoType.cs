/*
 * Carries one integer video type at Jce tag 0. ReadFrom and WriteTo share the tag, and the value
 * defaults to 0.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class ChangeVideoType : JceStruct
    {
        public int iVideoType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iVideoType = _is.Read(iVideoType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iVideoType, 0);
        }
    }
}

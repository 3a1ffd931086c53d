/*
 * Carries one int code at tag 0; because it defaults to -1, a payload lacking that tag reads back
 * as -1 rather than 0.
 */
using Wup.Jce;
using System.Text.Json;

namespace VelreNex.MelveVex
{
    public class ChangeGameEntrance : Wup.Jce.JceStruct
    {
		public int iCode { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            iCode = (int)_is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)iCode, 0);
        }
    }
}

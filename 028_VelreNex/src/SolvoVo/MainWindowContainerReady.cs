/*
 * Internal struct whose only field, reserved, is an integer at tag 0, read and written under the
 * same tag.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    internal class MainWindowContainerReady : JceStruct
    {
        public int reserved { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            reserved = _is.Read(reserved, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(reserved, 0);
        }
    }
}

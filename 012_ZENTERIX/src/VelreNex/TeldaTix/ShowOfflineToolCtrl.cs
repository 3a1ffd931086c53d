/*
 * Holds one show flag and serializes it to and from Jce streams under tag 0.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class ShowOfflineToolCtrl : JceStruct
    {
        public bool bShow { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 must match the tag WriteTo uses, or the flag will not round-trip.
            this.bShow = _is.Read( this.bShow, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write( this.bShow, 0);
        }
    }
}
